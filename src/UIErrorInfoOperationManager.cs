/*
 * Error dialog. It shows a message, or a fixed fallback when the message is empty, and focuses its
 * OK button. On OK it hides itself and hands focus back to the screen that UIBase.curretnUI names
 * as current.
 */
using UnityEngine;
using UnityEngine.UI;

// 说明：出现网络请求错误，比如登录，之后的错误信息
//-----------------------------------------------------------------------------
public class UIErrorInfoOperationManager : MonoBehaviour {

    // 左边显示文本
    //-------------------------------------------------------------------------

    [SerializeField]
    private Text txt;

    // OK按钮对应操作
    //-------------------------------------------------------------------------

    [SerializeField]
    private Button btn_OK;

    // 初始化该UI
    //-------------------------------------------------------------------------
    public void SetData(string info)
    {
        // Both null and an empty string fall back to the fixed text.
        if (string.IsNullOrEmpty(info))
        {
            txt.text = "未知错误";
        }
        else
        {
            txt.text = info;
        }

        // Focuses OK, so the dialog can be closed straight away with navigation input.
        btn_OK.Select();
    }

    // 点击OK键位的时候，选中按钮
    //-------------------------------------------------------------------------
    public void Select()
    {
        // Public so focus can be moved back to OK while the dialog is still open.
        btn_OK.Select();
    }

    // 点击OK的时候
    //-------------------------------------------------------------------------
    public void OnBtnOKClick()
    {
        // 关闭自身UI
        UIErrorInfo.Instance.Hide();

        // 检查当前显示UI的状态
        CheckCurrentUI();
    }

    // 按钮点击的时候，检查当前UI状态，恢复之前的UI
    //-------------------------------------------------------------------------
    private void CheckCurrentUI()
    {
        // Each listed screen type calls Select on that screen's singleton. A type not listed here
        // falls to default and nothing gets selected, so any new screen needs its own case.
        // curretnUI must be set before OK is pressed.
        switch (UIBase.curretnUI.uiType)
        {
            case ALNOZOMsgEnum.UIType.UIMain:
                {
                    UIMain.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UISelectMusicType:
                {
                    UISelectMusicType.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIStartRun:
                {
                    UIStartRun.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIFriendTip:
                {
                    UIFriendTip.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIInputActiveCode:
                {
                    UIInputActiveCode.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIWechat:
                {
                    UIWechat.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIAudioSetting:
                {
                    UIAudioSetting.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIBuy:
                {
                    UIBuy.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIGender:
                {
                    UIGender.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UILoginSuccess:
                {
                    UILoginSuccess.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UIResult:
                {
                    UIResult.Instance.Select();
                }
                break;
            case ALNOZOMsgEnum.UIType.UILogOut:
                {
                    UILogOut.Instance.Select();
                }
                break;
            default:
                {
                }
                break;
        }
    }
}
