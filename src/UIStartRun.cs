/*
 * Song-selection screen for starting a run: each time the UIBase show routine runs, the serialized
 * operation manager is reset and then given its data. Select passes straight through to it. Awake
 * keeps the first instance as the static Instance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 开始跑步界面：选歌
/// </summary>
public class UIStartRun : UIBase
{
    private static UIStartRun _Instance;
    [SerializeField]
    UIStartRunOperationManager opertaionManager;

    /// <summary>
    /// While the first instance is alive, a later instance's Awake leaves Instance pointing at the
    /// first one.
    /// </summary>
    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    protected override IEnumerator IShow()
    {
        opertaionManager.Reset();
        opertaionManager.SetData();
        yield break;
    }

    public void Select()
    {
        opertaionManager.Select();
    }

    public static UIStartRun Instance
    {
        get
        {
            return _Instance;
        }
    }
}
