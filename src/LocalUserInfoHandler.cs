/*
 * Stores the logged-in user record as JSON in a text file and restores it at startup. Awake builds
 * the file path, and every static method depends on that Awake having run first, because until
 * then filePath is empty. CheckLogin loads a saved record into MD.userInfo and then asks the
 * server to refresh it by id.
 */
using System.IO;
using UnityEngine;
using static DataClass;
using LitJson;

/// <summary>
/// 本地记录处理
/// </summary>
public class LocalUserInfoHandler : MonoBehaviour
{
    private static string path = string.Empty;
    private static string filePath = string.Empty;

    #region Unity API

    void Awake()
    {
        path = Application.persistentDataPath;
        // Keeps the path up to but not including the last slash, so "/a/b/c" becomes "/a/b", the
        // parent folder of persistentDataPath.
        path = path.Substring(0, path.LastIndexOf('/'));
        filePath = Path.Combine(path, "userLogin.txt");
    }

    #endregion

    /// <summary>
    /// 判定登录
    /// </summary>
    public static void CheckLogin()
    {
        // Without a file nothing is loaded and no server request is made.
        if (File.Exists(filePath))
        {
            GetNativeUserLoginInfo();
            DataCenter.UpdateUserInfo_Request(MD.userInfo.id);//验证微信信息(备用 更新后台信息)
        }
    }

    /// <summary>
    /// 删除本地缓存
    /// </summary>
    public static void DeleteUserInfoFile()
    {
        File.Delete(filePath);
    }

    /// <summary>
    /// 保存本地用户信息
    /// </summary>
    public static void SaveUserLoginInfo(UserData data)
    {
        File.WriteAllText(filePath, JsonMapper.ToJson(data));
    }

    /// <summary>
    /// 获取本地记录用户信息
    /// </summary>
    private static void GetNativeUserLoginInfo()
    {
        string json = File.ReadAllText(filePath);
        MD.userInfo = JsonMapper.ToObject<UserData>(json);
    }
}
