/*
 * A UIBase logout screen: IShow and Select each call the manager's SetData, so reselecting
 * rebuilds the panel. Only the first instance to wake becomes Instance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 登出界面
/// </summary>
public class UILogOut : UIBase
{
    private static UILogOut _Instance;
    [SerializeField]
    UILogOutOperationManager opertaionManager;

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

    public static UILogOut Instance
    {
        get
        {
            return _Instance;
        }
    }
}
