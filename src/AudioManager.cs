/*
 * Provides a globally reachable audio controller with two separate sources, one for main music and
 * one for short effects, and wraps play, pause and stop on each. Awake registers the first
 * instance as the shared one, so callers reaching Instance before that Awake runs get null. The
 * named helpers pick fixed slots from the serialized clip arrays, so those arrays must be filled
 * in the inspector with enough entries.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static AudioManager _Instance;

    [SerializeField]
    private AudioSource audioSource_Main;

    [SerializeField]
    private AudioSource audioSource_Effect;

    [SerializeField]
    private AudioClip[] mainAudioClips;

    [SerializeField]
    private AudioClip[] effectAudioClips;


    void Awake()
    {
        // Only the first instance to wake is stored; later instances keep running but are not
        // reachable through Instance.
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    #region Main Audio

    public AudioSource GetMainAudioSource()
    {
        return audioSource_Main;
    }

    public void PlayMainMusic(AudioClip clip,bool isLoop = false)
    {
        // Volume is set back to full here because StopMainMusic drops it to zero.
        audioSource_Main.volume = 1;
        audioSource_Main.loop = isLoop;
        audioSource_Main.clip = clip;
        audioSource_Main.Play();
    }

    public void PauseMainMusic()
    {
        audioSource_Main.Pause();
    }

    public void UnPauseMainMusic()
    {
        audioSource_Main.UnPause();
    }

    public void StopMainMusic()
    {
        // The volume stays at zero until PlayMainMusic sets it back to 1.
        audioSource_Main.volume = 0;
        audioSource_Main.Stop();
    }

    #endregion

    #region Effect Audio

    public void PlayEffectMusic(AudioClip clip)
    {
        audioSource_Effect.clip = clip;
        audioSource_Effect.Play();
    }
    public void PauseEffectMusic()
    {
        audioSource_Effect.Pause();
    }

    public void UnPauseEffectMusic()
    {
        audioSource_Effect.UnPause();
    }

    public void StopEffectMusic()
    {
        audioSource_Effect.Stop();
    }

    public void SetEffectMusicVolume(float volume)
    {
        audioSource_Effect.volume = volume;
    }

    #endregion

    #region Custom Tip Music
    /// <summary>
    /// 倒计时以后显示的背景提示音乐
    /// </summary>
    public void PlayCountDownMainMusic()
    {
        // Needs at least one entry in mainAudioClips, otherwise index 0 throws.
        PlayMainMusic(mainAudioClips[0], false);
    }
    #endregion

    #region Custom Click Music
    /// <summary>
    /// 滑动选择音乐
    /// </summary>
    public void PlayUIChangeEffectMusic()
    {
        // The effect helpers use slots 0 to 3, so effectAudioClips needs at least four entries.
        PlayEffectMusic(effectAudioClips[2]);
    }

    /// <summary>
    /// 游戏切换的音乐
    /// </summary>
    public void PlayUIEnterEffectMusic()
    {
        PlayEffectMusic(effectAudioClips[3]);
    }

    /// <summary>
    /// 单击选择音乐
    /// </summary>
    public void PlayBtnClickEffectMusic()
    {
        PlayEffectMusic(effectAudioClips[1]);
    }

    public void PlayFootEffectMusic()
    {
        PlayEffectMusic(effectAudioClips[0]);
    }

    #endregion
}
