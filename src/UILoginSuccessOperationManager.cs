/*
 * Shows the logged-in player's greeting and head icon and lets them start a game or go back.
 * SetData focuses the start button and writes the name, while the icon is loaded only when
 * RefreshData is called separately.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UILoginSuccessOperationManager : MonoBehaviour
{




    [SerializeField]
    Button btn_StartGame;
    [SerializeField]
    RawImage rawImg_HeadIcon;
    [SerializeField]
    Image img_Gender;
    [SerializeField]
    Sprite[] sp_Gender;
    [SerializeField]
    Text txt_Name;
    /// <summary>
    /// Replaced with a new texture on every refresh; the old one is destroyed.
    /// </summary>
    Texture2D tex2D;


    public void SetData()
    {
        Select();
        SetUserInfo();
    }
    void Reset()
    {

    }

    public void Select()
    {
        btn_StartGame.Select();
    }
    void SetUserInfo()
    {

        txt_Name.text = "欢迎," + MD.userInfo.nickName;

    }

    public void RefreshData()
    {
        // Destroying the previous texture before replacing it keeps repeated refreshes from piling
        // up textures that nothing uses.
        if (tex2D != null)
        {
            Destroy(tex2D);
        }
        tex2D = new Texture2D(465, 465);
        tex2D.wrapMode = TextureWrapMode.Clamp;
        // LoadImage replaces the texture's size with that of the decoded image, so 465x465 is only
        // a starting size.
        tex2D.LoadImage(MD.headIcon);
        rawImg_HeadIcon.texture = tex2D;
    }



    public void OnBtnOKClick()
    {
        UILoginSuccess.Instance.GoTo(ALNOZOMsgEnum.UIType.UISelectMusicType);
    }

    public void OnBtnBackClick()
    {
        UILoginSuccess.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

}
