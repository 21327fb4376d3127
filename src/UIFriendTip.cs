/*
 * A UIBase screen for guests: both IShow and Select call the manager's SetData, so selecting it
 * again rebuilds its contents. IShow finishes at once since it yields nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游客提示界面：登录或试玩
/// </summary>
public class UIFriendTip : UIBase
{
    private static UIFriendTip _Instance;
    [SerializeField]
    UIFriendTipOperationManager opertaionManager;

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

    public static UIFriendTip Instance
    {
        get
        {
            return _Instance;
        }
    }
}
