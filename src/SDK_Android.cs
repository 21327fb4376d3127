/*
 * Reads strings from the Android activity by calling its methods by name, stores them in MD and
 * passes them on: name and channel to VersionInfo, the channel to the channel-config request,
 * version code and channel to the update check, and the register id to the push registration.
 */
using UnityEngine;

/// <summary>
/// 安卓壳的接口
/// </summary>
public static class SDK_Android
{
    static string CallActivity(string method)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<string>(method);
    }

    public static void GetVersionName()
    {
        MD.versionName = CallActivity("getVersionName");
        VersionInfo.Instance.ShowVersionName();
    }

    // 渠道号，取到后请求渠道配置
    public static void GetApplicationMetaData()
    {
        MD.channel = CallActivity("getChannel");
        VersionInfo.Instance.ShowChannelNum();
        // int.Parse throws FormatException when the channel is not a whole number.
        DataCenter.GameChannelConfigData_Request(int.Parse(MD.channel));
    }

    // 版本号，检查更新（需要先取到渠道号）
    public static void GetVersionCode()
    {
        MD.versionCode = CallActivity("getVersionCode");
        DataCenter.UpdateApkURL(MD.versionCode, MD.channel);
    }

    // 推送注册ID
    public static void GetRegisterID()
    {
        DataCenter.XiaoMiSendRegisterID(CallActivity("getRegisterId"));
    }
}
