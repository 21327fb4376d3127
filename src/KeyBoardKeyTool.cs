/*
 * Represents one on-screen keyboard key that sends its stored value to the shared KeyBoardTool,
 * either when its button is clicked or through the tool's updateInputKeyValue delegate once
 * subscribed. SetUpper and SetLower change the stored value's case and update the label to match.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 键盘的Key
/// </summary>
public class KeyBoardKeyTool : MonoBehaviour
{
    #region Unity_API

    [SerializeField]
    private Text txt;

    [SerializeField]
    private string keyValue;

    #endregion

    public void AddEvent()
    {
        KeyBoardTool.Instance.updateInputKeyValue += new KeyBoardTool.UpdateInputKeyValue(UpdateInput);
    }

    public void RemoveEvent()
    {
        // Removing with a new delegate instance works because delegate equality compares target
        // and method, so this undoes AddEvent.
        KeyBoardTool.Instance.updateInputKeyValue -= new KeyBoardTool.UpdateInputKeyValue(UpdateInput);
    }

    public void SetUpper()
    {
        keyValue = keyValue.ToUpper();
        txt.text = keyValue;
    }

    public void SetLower()
    {
        keyValue = keyValue.ToLower();
        txt.text = keyValue;
    }

    /// <summary>
    /// 更新输入信息
    /// </summary>
    public void OnBtnClick()
    {
        UpdateInput(keyValue);
    }

    private void UpdateInput(string key)
    {
        KeyBoardTool.Instance.InputKeyValue(key);
    }
}
