/*
 * Holds the server base address and the relative request paths as public static strings. The base
 * has no trailing slash and each path begins with one, so joining Url and a path gives a single
 * separator. The fields are not readonly and can be reassigned at run time.
 */
using UnityEngine;

public class ConstURL {

	public static string Url                        = "http://203.0.113.10:8085/werun";


	public static string WeChatLoginQRCodePath      = "/user/game/qr";
	/// <summary>
	/// Ends inside a query string, so the device identifier goes straight after the equals sign.
	/// </summary>
	public static string DeviceLoginPath            = "/user/game/deviceLogin?deviceId=";
	public static string TokenPath                  = "/user/game/findQrResult/";

	/// <summary>
	/// Paths that end in a slash, like this one, take a further path segment appended after them.
	/// </summary>
	public static string RegistPath                 = "/user/game/register/";
	public static string LogOutPath                 = "/user/game/logout";


	public static string ChannelConfigPath          = "/channel/game/check/";


	public static string MusicTypePath              = "/musicType/game/list";
	public static string MusicListPath              = "/music/game/list/";
	public static string MusicBackgroundListPath    = "/music/game/background/list";


	public static string UploadGameDataPath         = "/gameData/game/upload";


	public static string GameCheckUpdatePath        = "/channel/game/checkChannelVersion";


	public static string UpdateUserInfoPath         = "/user/game/get/userdata/";

	public static string UserRank                   = "/gameData/game/score/rank/";


	public static string XiaoMiRegisterIDPath       = "/user/game/upload/pushId";
}
