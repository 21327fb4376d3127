/*
 * A UIBase screen for audio settings: showing it and selecting it both call the manager's SetData,
 * so each reselect refreshes the view. IShow ends at its first step, as it yields nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 音效设置界面
/// </summary>
public class UIAudioSetting : UIBase
{
    private static UIAudioSetting _Instance;
    [SerializeField]
    UIAudioSettingOperationManager opertaionManager;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    protected override IEnumerator IShow()
    {
        opertaionManager.SetData();
        yield break;
    }

    public void Select()
    {
        opertaionManager.SetData();
    }

    public static UIAudioSetting Instance
    {
        get
        {
            return _Instance;
        }
    }
}
