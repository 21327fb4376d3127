/*
 * Main menu button handlers: each one asks UIMain to switch screens, and SetData gives focus to
 * the start-run button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIMainOperationManager : MonoBehaviour
{
    [SerializeField]
    Button btn_StartRun;

    public void SetData()
    {
        btn_StartRun.Select();
    }

    public void OnBtnStartRunClick()
    {
        Debug.Log("开始跑步");
        // A run needs a user: with one the player goes straight to music type selection, without
        // one to the prompt screen that offers WeChat login or a trial.
        if (MD.userInfo != null)
        {
            UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UISelectMusicType);
        }
        else
        {
            UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIFriendTip);
        }
    }

    public void OnBtnRegisterLoginClick()
    {
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIWechat);
    }

    public void OnBtnAudioSettingClick()
    {
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIAudioSetting);
    }

    public void OnBtnBuyClick()
    {
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UIBuy);
    }

    public void OnBtnLogOutClick()
    {
        UIMain.Instance.GoTo(ALNOZOMsgEnum.UIType.UILogOut);
    }
}
