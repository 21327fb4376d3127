/*
 * Defines the message object carried by the static message bus: a type string that selects which
 * subscribers receive it, plus either one payload or an array of payloads. Also declares the two
 * enums whose member names serve as those type strings for network replies and for UI screens.
 */
using UnityEngine;

public class ALNOZOMsg
{
    /// <summary>
    /// Routing key; receivers compare it against enum names produced by ToString, so it must match
    /// a member name exactly.
    /// </summary>
    public string type;
    public object data;
    public object[] datas;

    public ALNOZOMsg(string type)
    {
        this.type = type;
    }

    public ALNOZOMsg(string type, object data)
    {
        this.type = type;
        this.data = data;
    }

    /// <summary>
    /// The single-payload constructor leaves datas null and this one leaves data null, so a
    /// receiver must read the field its sender filled.
    /// </summary>
    public ALNOZOMsg(string type, object[] datas)
    {
        this.type = type;
        this.datas = datas;
    }
}

public class ALNOZOMsgEnum
{
    //NET类型消息
    //消息类型
    public enum NetInfoType
    {
        NetError,
        ErrorInfo,
        DeviceLogin_Response,
        WeiXinGetQRCode_Response,
        WeiXinScanQRCode_Response,
        RegistFail_Response,
        RegistSuccesss_Response,
        Logout_Response,
        GameConfigData_Response,
        MusicList_Response,
        UploadGameData_Response,
        GetUserIcon_Response,
        MusicType_Response,
        MusicBackgroundList_Response,
        UpdateApkURL_Response,
        UpdateUserInfo_Response,
        UserRank_Response,
        XiaoMiSendRegisterID_Response,
    }

    //UI类型消息
    //消息类型
    public enum UIType
    {
        UIMain,
        UIStartRun,
        UIFriendTip,
        UIInputActiveCode,
        UIWechat,
        UIAudioSetting,
        UIBuy,
        UIGender,
        UILoginSuccess,
        UIResult,
        UISelectMusicType,
        UILogOut,
        UICountDown,
    }
}
