/*
 * Downloads an image through DataServerUnity and, only when the request succeeds, writes the bytes
 * to ADTex.png in the persistent data folder, replacing any earlier file. UIAD reads the same path
 * on a later launch.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 下载启动图，存到本地，下次启动由UIAD显示
/// </summary>
public class ADDownloadTool : MonoBehaviour
{
    public static ADDownloadTool Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static ADDownloadTool _Instance;

    public static string ADTexPath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "ADTex.png");
        }
    }

    void Awake()
    {
        // Only the first instance to wake becomes Instance.
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    public void DownloadADTex(string url)
    {
        DataServerUnity.Instance.Get(url, SaveADTex);
    }

    void SaveADTex(bool isSuccess, byte[] data)
    {
        if (isSuccess)
        {
            File.WriteAllBytes(ADTexPath, data);
        }
    }
}
