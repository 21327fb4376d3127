/*
 * Holds the game's runtime state as static fields shared by every script: the user, push messages,
 * channel config, music types and lists, the selected song index and the Android shell's values.
 * Nothing here loads or saves; other scripts fill and read the fields.
 */
using System.Collections.Generic;

/// <summary>
/// 全局数据（运行时缓存）
/// </summary>
public class MD
{
    // 用户信息，游客为null
    public static DataClass.UserData userInfo;
    // 推送消息列表
    public static List<DataClass.JGPushData> pushListData = new List<DataClass.JGPushData>();
    // 通道配置
    public static DataClass.GameChannelConfigData gameChannelConfigData;
    // 音乐类型
    public static List<DataClass.MusicTypeData> musicTypeData = new List<DataClass.MusicTypeData>();
    // 当前类型的音乐列表
    public static List<DataClass.MusicData> musicDownladListData = new List<DataClass.MusicData>();
    // 背景音乐列表
    public static List<DataClass.MusicData> musicBackgroundListData = new List<DataClass.MusicData>();
    // 当前选中的歌曲
    public static int musicIndex;
    // 背景音乐是否在播放（试听会清掉它）
    public static bool isPlayBackgroundMusic;
    public static int todaySum;
    public static int countStep;
    // 头像原始字节
    public static byte[] headIcon;
    public static string wxQRCode;
    public static string token;

    // 安卓壳的信息
    public static string versionName;
    /// <summary>
    /// SDK_Android fills versionName, versionCode and channel from the shell.
    /// </summary>
    public static string versionCode;
    public static string channel;
}
