/*
 * Shows the signed-in user's name, head icon and step totals from MD. Reset shows the guest name
 * "游客", zero steps and the default icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUserInfoOperationManager : MonoBehaviour
{
    [SerializeField]
    RawImage rawImg_HeadIcon;
    [SerializeField]
    Text txt_Name;
    [SerializeField]
    Text txt_TodayRunSteps;
    [SerializeField]
    Text txt_TotalRunSteps;
    [SerializeField]
    Texture2D tex2D_DefaultIcon;
    Texture2D tex2D;


    /// <summary>
    /// Guest display state. It uses the default icon, not the last decoded texture.
    /// </summary>
    public void Reset()
    {
        txt_Name.text = "游客";
        ResetHeadIcon();
        txt_TodayRunSteps.text = "0";
        txt_TotalRunSteps.text = "0";
    }

    void ResetHeadIcon()
    {
        rawImg_HeadIcon.texture = tex2D_DefaultIcon;
    }

    public void SetData()
    {
        // This reads MD.userInfo.nickName, so MD.userInfo must be set before this call.
        txt_Name.text = MD.userInfo.nickName;
        SetHeadIcon();

        // The today total comes from MD.todaySum and the overall total from MD.countStep.
        txt_TodayRunSteps.text = MD.todaySum.ToString();
        txt_TotalRunSteps.text = MD.countStep.ToString();
    }

    public void SetHeadIcon()
    {
        // A new texture is made each call; LoadImage replaces the 150x150 size with the decoded
        // image's size. The previous one is destroyed.
        if (tex2D != null)
        {
            Destroy(tex2D);
        }
        tex2D = new Texture2D(150, 150);
        // Clamp keeps the icon's edge pixels from wrapping across to the opposite side when
        // sampled.
        tex2D.wrapMode = TextureWrapMode.Clamp;
        // MD.headIcon holds encoded image bytes, which LoadImage decodes into the texture.
        tex2D.LoadImage(MD.headIcon);                                                   //载入图片
        rawImg_HeadIcon.texture = tex2D;
    }
}
