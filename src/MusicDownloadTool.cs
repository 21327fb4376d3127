using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 下载歌曲到本地，已经下载过的直接读本地文件
/// </summary>
public class MusicDownloadTool : MonoBehaviour
{
    public static MusicDownloadTool Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static MusicDownloadTool _Instance;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    public void DownloadMusic(DataClass.MusicData song, System.Action<AudioClip> callBack)
    {
        StartCoroutine(IDownloadMusic(song, callBack));
    }

    private IEnumerator IDownloadMusic(DataClass.MusicData song, System.Action<AudioClip> callBack)
    {
        // Example: a URL ending in "songs/a.mp3" maps to "a.mp3" in the persistent data folder.
        string path = Path.Combine(Application.persistentDataPath, Path.GetFileName(song.url));
        if (!File.Exists(path))
        {
            WWW www = new WWW(song.url);
            yield return www;
            // 下载失败就不回调
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("Download Music Error ---> " + www.error);
                yield break;
            }
            // The file is written only after a successful download, so a failed one leaves no file
            // and the next call downloads again.
            File.WriteAllBytes(path, www.bytes);
        }
        WWW file = new WWW("file://" + path);
        yield return file;
        callBack(file.GetAudioClip());
    }

    // 停止所有未完成的下载
    public void StopDownload()
    {
        // Stopped coroutines never call back, so a pending preview or song does not start.
        StopAllCoroutines();
    }
}
