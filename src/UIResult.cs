/*
 * A UIBase result screen: showing it resets the manager and then fills it, so each showing starts
 * clean. ShowRank forwards rank data as it arrives, and Select only moves the manager's selection.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏结果界面
/// </summary>
public class UIResult : UIBase
{
    private static UIResult _Instance;
    [SerializeField]
    UIResultOperationManager opertaionManager;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    protected override IEnumerator IShow()
    {
        opertaionManager.Reset();   //结束游戏
        opertaionManager.SetData();
        yield break;
    }

    public void ShowRank(DataClass.UserRank data)
    {
        opertaionManager.ShowRank(data);
    }

    public void Select()
    {
        opertaionManager.Select();
    }

    public static UIResult Instance
    {
        get
        {
            return _Instance;
        }
    }
}
