/*
 * Wraps server endpoints in static request and response pairs. Each request method builds a URL or
 * JSON body from ConstURL paths and passes a private handler to DataServerUnity, which calls it
 * with the reply; most requests also show the UIConnecting indicator, which the handler hides
 * first. Most handlers broadcast NetError on transport failure and parse the reply with LitJson;
 * on status false they usually broadcast ErrorInfo with msg. On success they fill a DataClass
 * response object, copy chosen parts into MD fields, and broadcast a message named after the
 * endpoint. The token stored in MD by WeiXinGetQRCode_Response is appended to the scan and
 * registration URLs, so that call must succeed before either of them.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Every member shown is static, so callers reach the requests through the class name without
/// needing an instance.
/// </summary>
public class DataCenter : MonoBehaviour
{

    //--------------------------------------------------------------以下为网络请求的回调----------------------------------------------
    /// <summary>
    /// 更新微信运动计步数据
    /// </summary>
    private static Action<bool, string> UpdateUserInfo;
    /// <summary>
    /// 设备登陆
    /// </summary>
    private static Action<bool, string> DeviceLogin;
    /// <summary>
    /// 微信获取二维码
    /// </summary>
    private static Action<bool, string> WeiXinGetQRCode;
    /// <summary>
    /// 微信扫描二维码
    /// </summary>
    private static Action<bool, string> WeiXinScanQRCode;
    /// <summary>
    /// 激活码注册
    /// </summary>
    private static Action<bool, string> ActivationCodeRegist;
    /// <summary>
    /// 登出
    /// </summary>
    private static Action<bool, string> Logout;
    /// <summary>
    /// 游戏通道配置数据
    /// </summary>
    private static Action<bool, string> GameChannelConfigData;
    /// <summary>
    /// 背景音乐列表
    /// </summary>
    private static Action<bool, string> MusicBackground;
    /// <summary>
    /// 音乐类型
    /// </summary>
    private static Action<bool, string> MusicType;
    /// <summary>
    /// 音乐列表
    /// </summary>
    private static Action<bool, string> MusicList;
    /// <summary>
    /// 游戏过程数据上传
    /// </summary>
    private static Action<bool, string> UploadGameData;
    /// <summary>
    /// 获取用户头像
    /// </summary>
    private static Action<bool, byte[]> GetUserIcon;
    /// <summary>
    /// 获取更新APK地址
    /// </summary>
    private static Action<bool, string> UpdateApkURLCallback;
    /// <summary>
    /// 获取用户排名
    /// </summary>
    private static Action<bool, string> UserRank;
    /// <summary>
    /// 上传小米推送ID
    /// </summary>
    private static Action<bool, string> XiaoMiRegisterID;

    //--------------------------------------------------------------以上为网络请求的回调----------------------------------------------

    #region 匿名React区
    /// <summary>
    /// 00.更新微信运动计步数据
    /// </summary>
    /// <param name="userId"></param>
    public static void UpdateUserInfo_Request(string userId)
    {

        // Shows the connecting indicator; UpdateUserInfo_Response hides it as its first step,
        // before any other check.
        UIConnecting.Instance.Show();
        // userId is appended straight after the path with no separator or escaping, so it must
        // already be in the form the URL expects.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.UpdateUserInfoPath + userId, UpdateUserInfo_Response);
    }

    /// <summary>
    /// Parses the user's step counts. Transport failure broadcasts NetError; status false
    /// broadcasts ErrorInfo with the server msg; an empty reply is only logged, so no message of
    /// any kind reaches listeners in that case.
    /// </summary>
    private static void UpdateUserInfo_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            // The NetError message carries no payload, so it does not say which request failed.
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            JsonData jd = JsonMapper.ToObject(info);
            DataClass.UpdateUserInfo_Resposne data = new DataClass.UpdateUserInfo_Resposne();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            // A msg that is JSON null is skipped, leaving data.msg at its default, so the string
            // cast is only applied to a present value.
            if (jd["msg"] != null)
            {
                data.msg = (string)jd["msg"];
            }
            // body is created before the status test, but its fields are filled only after status
            // is confirmed true below.
            data.body = new DataClass.UpdateUserInfoData();
            JsonData bodyJd = jd["body"];
            if (!data.status)
            {
                Debug.Log("errorCode:" + data.error_code);
                // ErrorInfo carries the server's msg text, which may be the default if the reply
                // had none.
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;

            }

            // countStep and todaySum must be JSON integers for these casts; they are copied into
            // MD before the broadcast, so listeners can read either the payload or MD.
            data.body.countStep = (int)bodyJd["countStep"];
            data.body.todaySum = (int)bodyJd["todaySum"];
            // lastMessage is optional in the reply; when it is JSON null the field keeps its
            // default.
            if (bodyJd["lastMessage"] != null)
            {
                data.body.lastMessage = (string)bodyJd["lastMessage"];
            }
            MD.countStep = data.body.countStep;
            MD.todaySum = data.body.todaySum;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.UpdateUserInfo_Response.ToString(), data));



        }
        else
        {
            Debug.LogError("response is null");
        }
    }



    /// <summary>
    /// 01.设备登陆
    /// </summary>
    public static void DeviceLogin_Request()
    {
        UIConnecting.Instance.Show();
        // Logs in by device: the device's unique identifier from SystemInfo is the path suffix, so
        // no user input is needed.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.DeviceLoginPath + SystemInfo.deviceUniqueIdentifier, DeviceLogin_Response);
    }

    /// <summary>
    /// On success only the user id is read from the body. A new UserData with just id set replaces
    /// MD.userInfo, and the broadcast has no payload, so listeners must read MD.userInfo.
    /// </summary>
    private static void DeviceLogin_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.DeviceLogin_Response data = new DataClass.DeviceLogin_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (jd["msg"] != null)
            {
                data.msg = (string)jd["msg"];
            }
            JsonData bodyJd = jd["body"];
            data.body = new DataClass.UserData();
            if (!data.status)
            {
                Debug.Log("errorCode:" + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;

            }

            data.body.id = (string)bodyJd["id"];
            MD.userInfo = data.body;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.DeviceLogin_Response.ToString()));
        }
        else
        {
            Debug.LogError("response is null");
        }
    }

    /// <summary>
    /// 02.微信获取二维码
    /// </summary>
    public static void WeiXinGetQRCode_Request()
    {
        UIConnecting.Instance.Show();
        // Takes no parameters; the reply supplies both the QR code URL and the token used by later
        // calls.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.WeChatLoginQRCodePath, WeiXinGetQRCode_Response);
    }

    private static void WeiXinGetQRCode_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.WeiXinGetQRCodeData_Response data = new DataClass.WeiXinGetQRCodeData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (jd["msg"] != null)
            {
                data.msg = (string)jd["msg"];
            }
            data.body = new DataClass.WeiXinGetQRCodeData();
            JsonData bodyJd = jd["body"];
            if (!data.status)
            {
                Debug.Log("errorCode:" + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;

            }
            data.body.qrUrl = (string)bodyJd["qrUrl"];
            data.body.token = (string)bodyJd["token"];
            // MD.token is appended by WeiXinScanQRCode_Request and ActivationCodeRegist_Request to
            // their URLs, so they depend on this reply; each new QR code request overwrites the
            // token.
            MD.token = data.body.token;
            MD.wxQRCode = data.body.qrUrl;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.WeiXinGetQRCode_Response.ToString(), data));





        }
        else
        {
            Debug.LogError("response is null");
        }
    }

    /// <summary>
    /// 03.微信扫描二维码
    /// </summary>
    public static void WeiXinScanQRCode_Request()
    {
        // Unlike the other requests, neither this method nor its handler touches the connecting
        // indicator. The URL is TokenPath followed by MD.token.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.TokenPath + MD.token, WeiXinScanQRCode_Response);
    }

    /// <summary>
    /// Has four outcomes. Status false logs the code and still broadcasts
    /// WeiXinScanQRCode_Response, with an empty body. isBind false broadcasts with isBind false. A
    /// bound but disabled account broadcasts only ErrorInfo with ErrorString.ACCOUNT_DISABLE. A
    /// bound, enabled account gets its user filled and saved, then broadcasts.
    /// </summary>
    private static void WeiXinScanQRCode_Response(bool isSuccess, string info)
    {
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.WeiXinScanQRCodeData_Repsonse data = new DataClass.WeiXinScanQRCodeData_Repsonse();

            // msg is not read in this handler; the failure branch below logs only the code and
            // falls through to the normal broadcast.
            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            data.body = new DataClass.WeiXinScanQRCodeData();
            data.body.user = new DataClass.UserData();
            JsonData bodyJd = jd["body"];
            if (!data.status)
            {
                Debug.Log("errorCode:" + data.error_code);
            }
            else
            {


                data.body.isBind = (bool)bodyJd["isBind"];

                if (data.body.isBind)
                {
                    // disable, countStep and todaySum are read only for bound accounts; the step
                    // counts reach MD even when the account then turns out to be disabled.
                    data.body.disable = (bool)bodyJd["disable"];
                    data.body.countStep = (int)bodyJd["countStep"];
                    data.body.todaySum = (int)bodyJd["todaySum"];
                    MD.countStep = data.body.countStep;
                    MD.todaySum = data.body.todaySum;
                    // MD.userInfo is assigned before the user fields below are read from userJd.
                    MD.userInfo = data.body.user;
                    if (!data.body.disable)
                    {
                        // The user object is read only for enabled accounts; its four fields must
                        // all be JSON strings.
                        JsonData userJd = bodyJd["user"];
                        data.body.user.id = (string)userJd["id"];
                        data.body.user.vipId = (string)userJd["vipId"];
                        data.body.user.nickName = (string)userJd["nickName"];
                        data.body.user.icon = (string)userJd["icon"];
                        // 保存用户信息 ，用户重新打开app后可以直接使用
                        LocalUserInfoHandler.SaveUserLoginInfo(data.body.user);
                    }
                    else
                    {
                        // Returns before the final broadcast, so for a disabled account listeners
                        // get this ErrorInfo message and no WeiXinScanQRCode_Response.
                        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), ErrorString.ACCOUNT_DISABLE));
                        return;
                    }
                }
                else
                {
                    Debug.Log("未注册用户");
                }

            }
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.WeiXinScanQRCode_Response.ToString(), data));

        }
        else
        {
            Debug.LogError("response is null");
        }
    }

    /// <summary>
    /// 06.激活码注册
    /// </summary>
    /// <param name="gender">性別1：男，0：女</param>
    /// <param name="activationcCode">激活码,为null时传空</param>
    public static void ActivationCodeRegist_Request(int gender, string activationcCode = null)
    {
        UIConnecting.Instance.Show();
        // Builds a flat JSON object of strings. With gender 1 and code "A1" the body has sex "1",
        // deviceId and activationCode "A1"; with a null or empty code the activationCode key is
        // left out entirely.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("sex", gender.ToString());
        dic.Add("deviceId", SystemInfo.deviceUniqueIdentifier);
        if (!string.IsNullOrEmpty(activationcCode))
            dic.Add("activationCode", activationcCode);
        Debug.Log(JsonMapper.ToJson(dic));
        Debug.Log(ConstURL.Url + ConstURL.RegistPath);
        // MD.token from the QR code step is appended to RegistPath, so registration must follow a
        // successful WeiXinGetQRCode_Response.
        DataServerUnity.Instance.Post(ConstURL.Url + ConstURL.RegistPath + MD.token, JsonMapper.ToJson(dic),
            ActivationCodeRegist_Response);
    }

    /// <summary>
    /// On status false this broadcasts RegistFail_Response with msg, rather than the ErrorInfo
    /// message used by the other handlers. On success it stores the user in MD and broadcasts
    /// RegistSuccesss_Response with the full response.
    /// </summary>
    private static void ActivationCodeRegist_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.ActivationCodeRegistData_Response data = new DataClass.ActivationCodeRegistData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (jd["msg"] != null)
            {
                data.msg = (string)jd["msg"];
            }
            data.body = new DataClass.ActivetionCodeRegistData();
            JsonData bodyJd = jd["body"];
            data.body.user = new DataClass.UserData();
            if (!data.status)
            {
                Debug.Log("errorCode:" + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.RegistFail_Response.ToString(), data.msg));
                return;

            }
            // id, vipId, nickName and icon are all read as strings from body.user, the same shape
            // the scan handler reads.
            JsonData userJd = bodyJd["user"];
            data.body.user.id = (string)userJd["id"];
            data.body.user.vipId = (string)userJd["vipId"];
            data.body.user.nickName = (string)userJd["nickName"];
            data.body.user.icon = (string)userJd["icon"];
            MD.userInfo = data.body.user;
            // 保存用户信息 ，用户重新打开app后可以直接使用
            LocalUserInfoHandler.SaveUserLoginInfo(data.body.user);
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.RegistSuccesss_Response.ToString(), data));





        }
        else
        {
            Debug.LogError("response is null");
        }
    }


    /// <summary>
    /// 07.
    /// 登出
    /// 
    /// </summary>
    public static void Logout_Request()
    {
        UIConnecting.Instance.Show();
        // Sends a plain GET with no user or token in the URL.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.LogOutPath, Logout_Response);
    }
    /// <summary>
    /// Only status and code are read from the reply; data.msg is not filled here, so the ErrorInfo
    /// broadcast carries its default. An empty reply produces neither a log nor a message.
    /// </summary>
    private static void Logout_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.DataNetBase data = new DataClass.DataNetBase();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;

            }
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.Logout_Response.ToString(), data));

        }
    }



    /// <summary>
    /// 08.游戏通道配置数据
    /// </summary>
    public static void GameChannelConfigData_Request(int channel)
    {
        UIConnecting.Instance.Show();
        // The channel number is appended as decimal text; for example, channel 3 gives
        // ChannelConfigPath followed by "3".
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.ChannelConfigPath + channel.ToString(), GameChannelConfigData_Response);
    }
    /// <summary>
    /// Status is checked before body is touched. A successful reply whose body is JSON null still
    /// broadcasts GameConfigData_Response, but with an empty GameChannelConfigData, and
    /// MD.gameChannelConfigData keeps its previous value.
    /// </summary>
    private static void GameChannelConfigData_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.GameChannelConfigData_Response data = new DataClass.GameChannelConfigData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (jd["msg"] != null)
            {
                data.msg = (string)jd["msg"];
            }
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;
            }

            data.body = new DataClass.GameChannelConfigData();
            JsonData bodyJd = jd["body"];
            if (bodyJd != null)
            {
                data.body.lastMessage = (string)bodyJd["lastMessage"];
                data.body.settings = new DataClass.GameChannelConfigDataWithOutLastMessage();
                // The JSON key is "setting" while the field is settings; all six settings values
                // are read as strings.
                JsonData settingJd = bodyJd["setting"];
                data.body.settings.id = (string)settingJd["id"];
                data.body.settings.channelId = (string)settingJd["channelId"];
                data.body.settings.startImage = (string)settingJd["startImage"];
                data.body.settings.fittings = (string)settingJd["fittings"];
                data.body.settings.noticeActivate = (string)settingJd["noticeActivate"];
                data.body.settings.noticeUnactivated = (string)settingJd["noticeUnactivated"];
                // MD.gameChannelConfigData is replaced only when a body was present.
                MD.gameChannelConfigData = data.body;
            }
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.GameConfigData_Response.ToString(), data));

        }
        else
        {
            Debug.LogError("response is null");
        }
    }
    /// <summary>
    /// 09.背景音乐列表
    /// </summary>

    public static void MusicBackground_Request()
    {
        UIConnecting.Instance.Show();
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.MusicBackgroundListPath, MusicBackground_Response);
    }
    /// <summary>
    /// Turns the body array into a list of MusicData in server order. The sorting value is stored
    /// on each item, but the list is not reordered by it. An empty array gives an empty list, which
    /// still replaces MD.musicBackgroundListData.
    /// </summary>
    private static void MusicBackground_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.MusicBackgroundListData_Response data = new DataClass.MusicBackgroundListData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            // Only status and code are read, so an ErrorInfo message from here carries the default
            // data.msg.
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;
            }
            JsonData bodyJd = jd["body"];
            data.body = new List<DataClass.MusicData>();
            for (int i = 0; i < bodyJd.Count; i++)
            {
                JsonData itemJd = bodyJd[i];
                DataClass.MusicData item = new DataClass.MusicData();
                item.typeId = (string)itemJd["typeId"];
                item.name = (string)itemJd["name"];
                // bpm and sorting must be JSON integers; the other item fields are strings.
                item.bpm = (int)itemJd["bpm"];
                item.coverImage = (string)itemJd["coverImage"];
                item.sorting = (int)itemJd["sorting"];
                item.url = (string)itemJd["url"];
                data.body.Add(item);
            }
            MD.musicBackgroundListData = data.body;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.MusicBackgroundList_Response.ToString(), data));

        }
    }


    /// <summary>
    /// 10.音乐类型
    /// </summary>

    public static void MusicType_Request()
    {
        UIConnecting.Instance.Show();
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.MusicTypePath, MusicType_Response);
    }

    /// <summary>
    /// Reads only id and name for each type. The resulting list, possibly empty, replaces
    /// MD.musicTypeData and is also sent in the broadcast.
    /// </summary>
    private static void MusicType_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.MusicTypeData_Response data = new DataClass.MusicTypeData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;
            }

            JsonData bodyJd = jd["body"];
            data.body = new List<DataClass.MusicTypeData>();
            for (int i = 0; i < bodyJd.Count; i++)
            {
                JsonData itemJd = bodyJd[i];
                DataClass.MusicTypeData item = new DataClass.MusicTypeData();
                item.id = (string)itemJd["id"];
                item.name = (string)itemJd["name"];
                data.body.Add(item);
            }
            // 音乐类型网络获取
            MD.musicTypeData = data.body;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.MusicType_Response.ToString(), data));

        }
    }

    /// <summary>
    /// 11.音乐列表
    /// </summary>

    public static void MusicList_Request()
    {
        UIConnecting.Instance.Show();
        // The list is fetched for MD_Net.MusicTypeID, appended as the path suffix, so that value
        // must be set before calling.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.MusicListPath + MD_Net.MusicTypeID, MusicList_Response);
    }

    /// <summary>
    /// Parses the same item shape as MusicBackground_Response, but stores the list in
    /// MD.musicDownladListData, replacing the previous list.
    /// </summary>
    private static void MusicList_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.MusicListData_Response data = new DataClass.MusicListData_Response();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;
            }
            JsonData bodyJd = jd["body"];
            data.body = new List<DataClass.MusicData>();
            for (int i = 0; i < bodyJd.Count; i++)
            {
                JsonData itemJd = bodyJd[i];
                DataClass.MusicData item = new DataClass.MusicData();
                item.typeId = (string)itemJd["typeId"];
                item.name = (string)itemJd["name"];
                item.bpm = (int)itemJd["bpm"];
                item.coverImage = (string)itemJd["coverImage"];
                item.sorting = (int)itemJd["sorting"];
                item.url = (string)itemJd["url"];
                data.body.Add(item);
            }
            MD.musicDownladListData = data.body;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.MusicList_Response.ToString(), data));

        }
    }
    /// <summary>
    /// 12.游戏过程数据上传
    /// </summary>
    public static void UploadGameData_Request(string userId, float duration, int stepNumber, float burnCalories)
    {
        UIConnecting.Instance.Show();
        // For example, duration 12.5, 300 steps and 8.25 calories post {"userId":…,
        // "duration":"12.5", "stepNumber":"300", "burnCalories":"8.25"}.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("userId", userId);
        // All four values are sent as JSON strings, not numbers, because the dictionary is string
        // to string; fractions always with a point, whatever the device's locale.
        dic.Add("duration", duration.ToString(System.Globalization.CultureInfo.InvariantCulture));
        dic.Add("stepNumber", stepNumber.ToString());
        dic.Add("burnCalories", burnCalories.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Debug.Log(JsonMapper.ToJson(dic));
        DataServerUnity.Instance.Post(ConstURL.Url + ConstURL.UploadGameDataPath, JsonMapper.ToJson(dic),
            UploadGameData_Response);
    }

    /// <summary>
    /// Only status and code are read. Success broadcasts UploadGameData_Response with that base
    /// object and stores nothing in MD.
    /// </summary>
    private static void UploadGameData_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));

            return;
        }
        //成功后的操作
        if (!string.IsNullOrEmpty(info))
        {

            Debug.Log(info);
            JsonData jd = JsonMapper.ToObject(info);
            DataClass.DataNetBase data = new DataClass.DataNetBase();

            data.status = (bool)jd["status"];
            data.error_code = (int)jd["code"];
            if (!data.status)
            {
                Debug.Log("error_code: " + data.error_code);
                MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
                return;
            }
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.UploadGameData_Response.ToString(), data));

        }
    }



    /// <summary>
    /// 13.获取头像
    /// </summary>
    public static void GetUserIcon_Request(string url)
    {

        // Fetches raw bytes from the given url as is, not under ConstURL.Url, and shows no
        // connecting indicator; the BinaryData request type routes the reply to the byte-array
        // callback.
        DataServerUnity.Instance.Get(url, DownloadTextureCallBack, HttpGetRequestType.BinaryData);
    }

    /// <summary>
    /// On success the bytes replace MD.headIcon and the broadcast has no payload, so listeners read
    /// MD.headIcon. On failure nothing is broadcast and MD.headIcon keeps its old value.
    /// </summary>
    private static void DownloadTextureCallBack(bool success, byte[] info)
    {
        if (success)
        {
            MD.headIcon = info;
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.GetUserIcon_Response.ToString()));
        }
    }

    /// <summary>
    /// 14.获取APK地址
    /// </summary>

    public static void UpdateApkURL(string versionCode, string channel)
    {
        UIConnecting.Instance.Show();
        // Posts versionCode and channel as a two-key JSON object of strings.
        Dictionary<string, string> body = new Dictionary<string, string>();
        body.Add("versionCode", versionCode);
        body.Add("channel", channel);
        DataServerUnity.Instance.Post(ConstURL.Url + ConstURL.GameCheckUpdatePath, JsonMapper.ToJson(body), UpdateApkURL_Response);
    }

    private static void UpdateApkURL_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作

        JsonData jd = JsonMapper.ToObject(info);
        DataClass.GameUpdateApkURL_Response data = new DataClass.GameUpdateApkURL_Response();

        data.status = (bool)jd["status"];
        data.error_code = (int)jd["code"];
        // Status is checked before the body is read, since a failed response may carry none.
        if (!data.status)
        {
            Debug.Log("error_code: " + data.error_code);
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
            return;
        }
        data.body = new DataClass.GameUpdateApkURLData();
        JsonData bodyJd = jd["body"];
        // url and fileMd5 are read only when update is true.
        data.body.update = (bool)bodyJd["update"];
        if (data.body.update)
        {
            data.body.url = (string)bodyJd["url"];
            data.body.fileMd5 = (string)bodyJd["fileMd5"];
        }
        // The broadcast goes out whether or not an update exists, so listeners must test
        // data.body.update before using url or fileMd5.
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.UpdateApkURL_Response.ToString(), data));


    }

    /// <summary>
    /// 获取用户排名
    /// </summary>

    public static void GetUserRank(string userId)
    {
        UIConnecting.Instance.Show();
        // userId is appended directly after the UserRank path.
        DataServerUnity.Instance.Get(ConstURL.Url + ConstURL.UserRank + userId, GetUserRank_Response);
    }

    /// <summary>
    /// count and userRank must be JSON integers. Nothing is stored in MD, so the result exists only
    /// in the UserRank_Response payload.
    /// </summary>
    private static void GetUserRank_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作

        Debug.Log(info);
        // Status is checked before count and userRank are read, since a failed response may carry
        // no body.
        JsonData jd = JsonMapper.ToObject(info);
        DataClass.UserRank_Response data = new DataClass.UserRank_Response();

        data.status = (bool)jd["status"];
        data.error_code = (int)jd["code"];
        if (!data.status)
        {
            Debug.Log("error_code: " + data.error_code);
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
            return;
        }
        data.body = new DataClass.UserRank();
        JsonData bodyJd = jd["body"];
        data.body.count = (int)bodyJd["count"];
        data.body.userRank = (int)bodyJd["userRank"];
        MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.UserRank_Response.ToString(), data));


    }


    /// <summary>
    /// 发送小米推送服务ID
    /// </summary>
    public static void XiaoMiSendRegisterID(string registerID)
    {
        UIConnecting.Instance.Show();
        Dictionary<string, string> body = new Dictionary<string, string>();
        // The body is a one-key JSON object holding the given registerId as a string.
        body.Add("registerId", registerID);
        DataServerUnity.Instance.Post(ConstURL.Url + ConstURL.XiaoMiRegisterIDPath, JsonMapper.ToJson(body), XiaoMiSendRegisterID_Response);
    }
    /// <summary>
    /// Only status and code are read. Success broadcasts XiaoMiSendRegisterID_Response with that
    /// object and stores nothing in MD; a failure's ErrorInfo carries the default msg.
    /// </summary>
    private static void XiaoMiSendRegisterID_Response(bool isSuccess, string info)
    {
        UIConnecting.Instance.Hide();
        if (!isSuccess)
        {
            Debug.Log("Response Fail");
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.NetError.ToString()));
            return;
        }
        //成功后的操作

        Debug.Log(info);
        JsonData jd = JsonMapper.ToObject(info);
        DataClass.XiaoMiSendRegisterID_Response data = new DataClass.XiaoMiSendRegisterID_Response();

        data.status = (bool)jd["status"];
        data.error_code = (int)jd["code"];
        if (!data.status)
        {
            Debug.Log("error_code: " + data.error_code);
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.ErrorInfo.ToString(), data.msg));
            return;
        }
        {
            MsgSystemHandler.BroadCastNetMsg(new ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.XiaoMiSendRegisterID_Response.ToString(), data));

        }


    }
    #endregion

}
