using UnityEngine;

/// <summary>
/// 按钮触发声音
/// </summary>
public class UIButtonAudio : MonoBehaviour
{
    /// <summary>
    /// 按下触发
    /// </summary>
    public void OnBtnClickAudio()
    {
        //触发 音效
        AudioManager.Instance.PlayBtnClickEffectMusic();
    }

    /// <summary>
    /// UI切换触发
    /// </summary>
    public void OnBtnUIChangeClickAudio()
    {
        // Each handler maps to a fixed index of AudioManager's effect clips, so the inspector
        // order of those clips matters.
        AudioManager.Instance.PlayUIChangeEffectMusic();
    }

    /// <summary>
    /// UI跳转
    /// </summary>
    public void OnBtnUIEnterClickAudio()
    {
        AudioManager.Instance.PlayUIEnterEffectMusic();
    }
}
