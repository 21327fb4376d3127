/*
 * Plain data shapes for the JSON the server sends back, nested inside one outer class. Each
 * *_Response class inherits the status, msg and error_code fields of DataNetBase and adds a typed
 * body. One deserialized object therefore carries both the outcome and the payload. UserData
 * appears in the device-login, user-update, WeChat-scan and activation results.
 * GameChannelConfigData is read back through MD.gameChannelConfigData by the purchase screen.
 * JGPushData is not deserialized: MiPushManager builds it by hand from push JSON.
 */
using System.Collections.Generic;
using UnityEngine.Networking;

public class DataClass
{
    // HTTP Json Response，所有请求返回格式Json都继承这个
    //-----------------------------------------------------------------------------
    public class DataNetBase
    {
        /// <summary>
        /// Outcome flag shared by every response type; msg and error_code sit beside it so a caller
        /// can report a failure without looking at body.
        /// </summary>
        public bool status;
        public string msg;
        /// <summary>
        /// ErrorCode.ErrorInfo turns this into display text, but only -1 is registered there; any
        /// other value maps to string.Empty.
        /// </summary>
        public int error_code;
    }

    // 推送管理---小米
    //-----------------------------------------------------------------------------
    public class XiaoMiSendRegisterID_Response : DataNetBase
    {
    }

    // 获取用户排名
    //-----------------------------------------------------------------------------
    public class UserRank_Response : DataNetBase
    {
        /// <summary>
        /// Payload of the rank request; it is left null when the response carries no body.
        /// </summary>
        public UserRank body;
    }
    public class UserRank
    {
        public int count;
        public int userRank;
    }

    // 更新Apk URL
    //-----------------------------------------------------------------------------
    public class GameUpdateApkURL_Response : DataNetBase
    {
        public GameUpdateApkURLData body;
    }
    public class GameUpdateApkURLData
    {
        public bool update;
        public string url;
        public string fileMd5;
    }

    // 获取更新的步数 user.step
    //-----------------------------------------------------------------------------
    public class UpdateUserInfo_Resposne : DataNetBase
    {
        public UpdateUserInfoData body;
    }
    /// <summary>
    /// Holds the same four fields as WeiXinScanQRCodeData, which adds disable and isBind on top of
    /// them.
    /// </summary>
    public class UpdateUserInfoData
    {
        public UserData user;
        public int countStep;
        public int todaySum;
        public string lastMessage;
    }

    // 设备登录
    //-----------------------------------------------------------------------------
    public class DeviceLogin_Response : DataNetBase
    {
        /// <summary>
        /// Device login returns the user record directly as body, not wrapped in another data
        /// class.
        /// </summary>
        public UserData body;
    }

    // 微信二维码获取
    //-----------------------------------------------------------------------------
    public class WeiXinGetQRCodeData_Response : DataNetBase
    {
        public WeiXinGetQRCodeData body;
    }
    public class WeiXinGetQRCodeData
    {
        public string qrUrl;
        public string token;
    }

    // 微信扫描二维码
    //-----------------------------------------------------------------------------
    public class WeiXinScanQRCodeData_Repsonse : DataNetBase
    {
        public WeiXinScanQRCodeData body;
    }
    // 微信扫描二维码，成功之后返回的数据
    public class WeiXinScanQRCodeData
    {
        public bool disable;
        public bool isBind;
        public UserData user;
        public int countStep;
        public int todaySum;
        public string lastMessage;
    }

    // 激活码激活
    //-----------------------------------------------------------------------------
    public class ActivationCodeRegistData_Response : DataNetBase
    {
        public ActivetionCodeRegistData body;
    }
    public class ActivetionCodeRegistData
    {
        public UserData user;
    }

    // 获取配置表数据
    //-----------------------------------------------------------------------------
    public class GameChannelConfigData_Response : DataNetBase
    {
        /// <summary>
        /// Channel configuration; body.settings.fittings is the value the purchase screen turns
        /// into a QR code.
        /// </summary>
        public GameChannelConfigData body;
    }
    public class GameChannelConfigData
    {
        public string lastMessage; // 公告信息
        /// <summary>
        /// Every config field except the notice text; lastMessage is kept one level up, beside this
        /// object.
        /// </summary>
        public GameChannelConfigDataWithOutLastMessage settings;
    }
    public class GameChannelConfigDataWithOutLastMessage
    {
        public string id; // 配置标志
        public string channelId;
        public string startImage;
        /// <summary>
        /// UIBuyOperationManager.SetData passes this string to ZXingQRCodeTool.CreateQRCode and
        /// shows the result as a texture.
        /// </summary>
        public string fittings; // 购买提示接口，二维码
        public string noticeActivate;
        public string noticeUnactivated;
        /// <summary>
        /// createtime and updatetime are held as long, not int.
        /// </summary>
        public long createtime;
        public long updatetime;
        public string settingId;
    }

    // 获取音乐列表
    //-----------------------------------------------------------------------------
    public class MusicBackgroundListData_Response : DataNetBase
    {
        /// <summary>
        /// This list and MusicListData_Response.body have the same element type, so the same
        /// handling code fits both.
        /// </summary>
        public List<MusicData> body;
    }
    public class MusicListData_Response : DataNetBase
    {
        public List<MusicData> body;
    }
    public class MusicTypeData_Response : DataNetBase
    {
        public List<MusicTypeData> body;
    }

    // 音乐类型数据
    public class MusicTypeData
    {
        public string id;
        public string name;
    }

    // 用户Icon
    //-----------------------------------------------------------------------------
    public class UserIcon
    {
        /// <summary>
        /// Raw image bytes, unlike UserData.icon, which is a string.
        /// </summary>
        public byte[] userIcon;
    }

    // 音乐数据
    //-----------------------------------------------------------------------------
    public class MusicData
    {
        public string typeId;
        public string name;
        public string url;
        public int bpm;
        public string coverImage;
        public int sorting;
        public bool backgroundMusic;
    }

    // 登录基础数据
    //-----------------------------------------------------------------------------

    // 用户数据
    public class UserData
    {
        public string id;
        public string vipId;
        public string nickName;
        public string icon;
        public string deviceId;
    }

    // JG推送
    //-----------------------------------------------------------------------------
    public class JGPushData
    {
        public string type;
        /// <summary>
        /// MiPushManager casts each JSON value with (string), so the push payload must carry steps
        /// as a JSON string, not a number.
        /// </summary>
        public string steps;
        public string userName;
        public string message;
    }
}
