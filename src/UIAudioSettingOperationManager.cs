/*
 * Audio settings screen. OK and Back both return to the main UI. Minus and Plus step the
 * effect-volume slider by 0.1, pin it inside 0 to 1, and pass the result to AudioManager.
 */
using UnityEngine;
using UnityEngine.UI;

// 设置语音UI
//-----------------------------------------------------------------------------
public class UIAudioSettingOperationManager : MonoBehaviour {

    // 按钮
    //-----------------------------------------------------------------------------

    // 确定
    [SerializeField]
    private Button btn_OK;

    // 效果音量滑杆，最低值0f，最高值1f
    [SerializeField]
    private Slider sliderEffectAudio;

    // 初始化该界面
    //-------------------------------------------------------------------------
    public void SetData()
    {
        // Gives OK the current selection, so navigation input lands on it when the screen opens.
        btn_OK.Select();
    }

    // 点击返回按钮
    public void OnBtnBackClick()
    {
        UIAudioSetting.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    // 点击OK按钮
    public void OnBtnOKClick()
    {
        UIAudioSetting.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    // 减少效果音量
    public void Minus()
    {
        sliderEffectAudio.value -= 0.1f;
        // Pins the value to the 0 lower bound before it is sent on.
        if (sliderEffectAudio.value <= 0f)
        {
            sliderEffectAudio.value = 0f;
        }
        // The value sent is the one after pinning, so AudioManager never sees a value below 0 from
        // this path.
        AudioManager.Instance.SetEffectMusicVolume(sliderEffectAudio.value);
    }

    // 增加效果音量
    public void Plus()
    {
        sliderEffectAudio.value += 0.1f;
        if (sliderEffectAudio.value >= 1f)
        {
            sliderEffectAudio.value = 1f;
        }
        // Same as Minus, pinned at the upper bound of 1.
        AudioManager.Instance.SetEffectMusicVolume(sliderEffectAudio.value);
    }
}
