/*
 * Plays three kinds of music, each by asking MusicDownloadTool for a clip and passing it to
 * AudioManager.PlayMainMusic: a single preview, a looping random background track and a looping
 * game song. Background playback needs MD.isPlayBackgroundMusic to still be true when its clip
 * arrives.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 试听、背景、游戏音乐的播放
/// </summary>
public class MusicController : MonoBehaviour
{
    public static MusicController Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static MusicController _Instance;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    // 试听，播一遍
    public void PlayTryListeningMusic(DataClass.MusicData song)
    {
        MusicDownloadTool.Instance.DownloadMusic(song, PlayOnce);
    }

    // 随机一首背景音乐循环
    public void PlayBackgroundMusic(List<DataClass.MusicData> list)
    {
        MD.isPlayBackgroundMusic = true;
        // Random.Range with ints excludes the upper bound, so any entry can be picked; an empty
        // list makes the indexing throw.
        MusicDownloadTool.Instance.DownloadMusic(list[Random.Range(0, list.Count)], PlayBackground);
    }

    // 游戏中的歌曲循环
    public void PlayGameMusic(DataClass.MusicData song)
    {
        MusicDownloadTool.Instance.DownloadMusic(song, PlayLoop);
    }

    void PlayOnce(AudioClip clip)
    {
        AudioManager.Instance.PlayMainMusic(clip, false);
    }

    void PlayBackground(AudioClip clip)
    {
        // 下载期间开始了试听，就不再播背景音乐
        if (MD.isPlayBackgroundMusic)
        {
            PlayLoop(clip);
        }
    }

    void PlayLoop(AudioClip clip)
    {
        AudioManager.Instance.PlayMainMusic(clip, true);
    }
}
