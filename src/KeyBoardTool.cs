/*
 * Builds an activation code from key presses: InputKeyValue appends a key's value and shows the
 * text so far, SetData clears it and selects the first key, and GetInputCode returns it. The caps
 * button flips bool_IsUpper and tells every key in keys to change case.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 激活码键盘
/// </summary>
public class KeyBoardTool : MonoBehaviour
{
    public static KeyBoardTool Instance
    {
        get
        {
            return _Instance;
        }
    }

    private static KeyBoardTool _Instance;

    public delegate void UpdateInputKeyValue(string key);
    public UpdateInputKeyValue updateInputKeyValue;

    [SerializeField]
    private Text txt_Code;

    [SerializeField]
    private Button btn_FirstKey;

    // 由场景填入
    [SerializeField]
    private KeyBoardKeyTool[] keys;

    private string inputCode = string.Empty;
    private bool bool_IsUpper;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    public void SetData()
    {
        inputCode = string.Empty;
        txt_Code.text = inputCode;
        Select();
    }

    public void Select()
    {
        btn_FirstKey.Select();
    }

    public void InputKeyValue(string key)
    {
        // Example: keys "a" then "1" give "a1".
        inputCode += key;
        txt_Code.text = inputCode;
    }

    public string GetInputCode()
    {
        return inputCode;
    }

    // 大小写切换
    public void OnBtnCapsClick()
    {
        // The flag flips before the loop, so the first press switches every key to upper case.
        bool_IsUpper = !bool_IsUpper;
        for (int i = 0; i < keys.Length; i++)
        {
            if (bool_IsUpper)
            {
                keys[i].SetUpper();
            }
            else
            {
                keys[i].SetLower();
            }
        }
    }
}
