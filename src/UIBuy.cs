/*
 * A UIBase purchase screen: its IShow coroutine and Select each just call the manager's SetData,
 * so every selection redraws the panel. Only the first instance to wake is kept as Instance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 购买界面
/// </summary>
public class UIBuy : UIBase
{
    private static UIBuy _Instance;
    [SerializeField]
    UIBuyOperationManager opertaionManager;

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

    public static UIBuy Instance
    {
        get
        {
            return _Instance;
        }
    }
}
