/*
 * A UIBase activation-code screen: showing it calls the manager's SetData, but Select calls the
 * manager's own Select, so reselecting keeps the code typed so far.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 输入激活码界面
/// </summary>
public class UIInputActiveCode : UIBase
{
    private static UIInputActiveCode _Instance;
    [SerializeField]
    UIInputActiveCodeOperationManager opertaionManager;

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
        opertaionManager.Select();
    }

    public static UIInputActiveCode Instance
    {
        get
        {
            return _Instance;
        }
    }
}
