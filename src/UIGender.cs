/*
 * A UIBase gender screen: IShow and Select both call the manager's SetData, refreshing the choice
 * view each time. Only the first UIGender to wake becomes Instance.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 选择性别界面（注册）
/// </summary>
public class UIGender : UIBase
{
    private static UIGender _Instance;
    [SerializeField]
    UIGenderOperationManager opertaionManager;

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

    public static UIGender Instance
    {
        get
        {
            return _Instance;
        }
    }
}
