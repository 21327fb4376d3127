/*
 * Connects the message bus to concrete screens and data handlers. While enabled, it subscribes
 * UIMessage to each UI type listed in the inspector and NetMessage to each listed network type,
 * and it unsubscribes the same lists when disabled. UIMessage forwards a UI message to the
 * singleton screen whose name matches. NetMessage reacts to server replies by casting msg.data to
 * the expected reply class, then refreshing screens, showing announcements or errors, or moving
 * between screens. A message whose type matches no branch is ignored.
 */
using UnityEngine;

/// <summary>
/// 事件处理中心
/// </summary>
public class MsgSystemCenter : MonoBehaviour
{
    /// <summary>
    /// UI消息类型数组
    /// </summary>
    [SerializeField]
    private ALNOZOMsgEnum.UIType[] uiTypeMsgs;

    /// <summary>
    /// 网络消息类型数组
    /// </summary>
    [SerializeField]
    private ALNOZOMsgEnum.NetInfoType[] netInfoTypeMsgs;

    #region Unity API

    protected virtual void OnEnable()
    {
        // Each listed type adds one subscription; listing a type twice makes its handler run twice
        // per broadcast.
        for (int i = 0; i < uiTypeMsgs.Length; i++)
        {
            MsgSystem.AddEvent(MsgType.UIMessage, uiTypeMsgs[i].ToString(), UIMessage);
        }

        for (int i = 0; i < netInfoTypeMsgs.Length; i++)
        {
            MsgSystem.AddEvent(MsgType.NetMessage, netInfoTypeMsgs[i].ToString(), NetMessage);
        }
    }

    /// <summary>
    /// Removal walks the same arrays with the same handlers, so the arrays must not change between
    /// enable and disable or some subscriptions would outlive this component.
    /// </summary>
    protected virtual void OnDisable()
    {
        for (int i = 0; i < uiTypeMsgs.Length; i++)
        {
            MsgSystem.RemoveEvent(MsgType.UIMessage, uiTypeMsgs[i].ToString(), UIMessage);
        }

        for (int i = 0; i < netInfoTypeMsgs.Length; i++)
        {
            MsgSystem.RemoveEvent(MsgType.NetMessage, netInfoTypeMsgs[i].ToString(), NetMessage);
        }
    }

    #endregion

    #region 事件处理方法

    /// <summary>
    /// UI消息
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="msg"></param>
    public void UIMessage(string eType, ALNOZOMsg msg)
    {
        //主界面
        if (msg.type == ALNOZOMsgEnum.UIType.UIMain.ToString())
        {
            // GoHandler only shows the screen when its own uiType name equals msg.type, so the
            // type string must reach it unchanged. UIResult and UICountDown have no branch here,
            // so messages of those types do nothing in this handler.
            UIMain.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        //开始游戏界面
        else if (msg.type == ALNOZOMsgEnum.UIType.UIStartRun.ToString())
        {
            UIStartRun.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        //选择朋友界面
        else if (msg.type == ALNOZOMsgEnum.UIType.UIFriendTip.ToString())
        {
            UIFriendTip.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        //验证码界面
        else if (msg.type == ALNOZOMsgEnum.UIType.UIInputActiveCode.ToString())
        {
            UIInputActiveCode.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        //微信登陆界面
        else if(msg.type == ALNOZOMsgEnum.UIType.UIWechat.ToString())
        {
            UIWechat.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        //音乐设置界面
        else if (msg.type == ALNOZOMsgEnum.UIType.UIAudioSetting.ToString())
        {
            UIAudioSetting.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        else if(msg.type == ALNOZOMsgEnum.UIType.UIBuy.ToString())
        {
            UIBuy.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        else if (msg.type == ALNOZOMsgEnum.UIType.UIGender.ToString())
        {
            UIGender.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
        else if (msg.type == ALNOZOMsgEnum.UIType.UILoginSuccess.ToString())
        {
            UILoginSuccess.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        } 
        else if (msg.type == ALNOZOMsgEnum.UIType.UISelectMusicType.ToString())
        {
            UISelectMusicType.Instance.GoHandler(MsgType.UIMessage.ToString(), msg); 
        }
        else if (msg.type == ALNOZOMsgEnum.UIType.UILogOut.ToString())
        {
            UILogOut.Instance.GoHandler(MsgType.UIMessage.ToString(), msg);
        }
    }

    /// <summary>
    /// 网络消息
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="msg"></param>
    public void NetMessage(string eType, ALNOZOMsg msg)
    {
        //weixin qrcode data
        if (msg.type == ALNOZOMsgEnum.NetInfoType.WeiXinGetQRCode_Response.ToString())
        {
            // The QR code reply triggers a refresh only; the payload in msg.data is not read here.
            UIWechat.Instance.RefreshData();
        }
        //weixin login success
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.WeiXinScanQRCode_Response.ToString())
        {
            // The cast throws InvalidCastException if the sender put another type in data, so the
            // sender and this branch must agree on the reply class.
            DataClass.WeiXinScanQRCodeData_Repsonse data = (DataClass.WeiXinScanQRCodeData_Repsonse)msg.data;

            // Any server lastMessage text is announced before the Wechat screen handles the scan
            // result.
            if (!string.IsNullOrEmpty(data.body.lastMessage))
            {
                UIAnnouncement.Instance.Show(data.body.lastMessage);
            }

            UIWechat.Instance.WeiXinScanQRCodeResponse(data);
        }
        else if(msg.type == ALNOZOMsgEnum.NetInfoType.MusicList_Response.ToString())
        {
            // A music list reply moves from the music-type screen to the start-run screen.
            UISelectMusicType.Instance.GoTo(ALNOZOMsgEnum.UIType.UIStartRun);
        }
        else if(msg.type == ALNOZOMsgEnum.NetInfoType.GetUserIcon_Response.ToString())
        {
            // An icon reply refreshes both user displays and then shows the notice.
            UILoginSuccess.Instance.RefreshData();
            UIUserInfo.Instance.RefreshData();
            UINotice.Instance.Show();
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.MusicBackgroundList_Response.ToString())
        {
            // Plays from the list already stored in MD rather than from msg.data, so the list must
            // be stored before this broadcast.
            MusicController.Instance.PlayBackgroundMusic(MD.musicBackgroundListData);
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.GameConfigData_Response.ToString())
        { 
            UINotice.Instance.Show(); 
            // The null check comes before reading settings, so a missing config object skips the
            // download instead of throwing.
            if(MD.gameChannelConfigData != null && !string.IsNullOrEmpty(MD.gameChannelConfigData.settings.startImage))
            {
                ADDownloadTool.Instance.DownloadADTex(MD.gameChannelConfigData.settings.startImage);
            }

            if(MD.gameChannelConfigData != null && !string.IsNullOrEmpty(MD.gameChannelConfigData.lastMessage))
            {
                UIAnnouncement.Instance.Show(MD.gameChannelConfigData.lastMessage);
            }
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.RegistFail_Response.ToString())
        {
            //跳转错误提示界面
            //传提示字段
            // msg.data must be a string here; it is the text passed to the error screen.
            UIErrorInfo.Instance.Show((string)msg.data);
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.Logout_Response.ToString())
        {
            //清空 玩家信息
            MD.userInfo = null;
            // Player state in MD is cleared and the saved login file deleted, so a later
            // CheckLogin finds no file and does not log in automatically.
            MD.todaySum = 0;
            MD.countStep = 0;
            MD.headIcon = null;

            //删除本地缓存数据
            LocalUserInfoHandler.DeleteUserInfoFile();

            UIUserInfo.Instance.Reset();

            //跳转 主界面
            UILogOut.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);

            UINotice.Instance.Show();
        }
        else if (msg.type== ALNOZOMsgEnum.NetInfoType.UpdateApkURL_Response.ToString())
        {
            // The same cast rule applies: data must hold the apk update reply class.
            DataClass.GameUpdateApkURL_Response data = (DataClass.GameUpdateApkURL_Response)msg.data;

            //显示界面 并且传下载的URL 并控制当前状态
            UIUpdateApk.Instance.Show(data);
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.UpdateUserInfo_Response.ToString())
        {
            DataClass.UpdateUserInfo_Resposne data = (DataClass.UpdateUserInfo_Resposne)msg.data;
            
            //刷新界面
            UIUserInfo.Instance.RefreshData();


            // The screen is refreshed before any announcement from the reply is shown.
            if (!string.IsNullOrEmpty(data.body.lastMessage))
            {
                UIAnnouncement.Instance.Show(data.body.lastMessage);
            }
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.RegistSuccesss_Response.ToString())
        {
            // Successful registration leaves the activation-code screen for the login-success
            // screen.
            UIInputActiveCode.Instance.GoTo(ALNOZOMsgEnum.UIType.UILoginSuccess);
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.NetError.ToString())
        {
            // Any payload on NetError is ignored and a fixed text is shown instead.
            UIErrorInfo.Instance.Show("网络错误，请检查网络连接！");
        }
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString())
        {
            // Unlike NetError, ErrorInfo shows the string carried in msg.data, so data must be a
            // string or the cast throws.
            UIErrorInfo.Instance.Show((string)msg.data);
        } 
        else if (msg.type == ALNOZOMsgEnum.NetInfoType.UserRank_Response.ToString())
        {
            // Only the body of the rank reply is passed to the result screen.
            DataClass.UserRank_Response data = (DataClass.UserRank_Response)msg.data;
            UIResult.Instance.ShowRank(data.body);
        }
    }

    #endregion
}
