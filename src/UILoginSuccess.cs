/*
 * A UIBase screen shown after login: showing calls the manager's SetData, RefreshData lets the
 * avatar download redraw it later, and Select only moves the manager's selection without reloading
 * data.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 登录成功界面
/// </summary>
public class UILoginSuccess : UIBase
{
    private static UILoginSuccess _Instance;
    [SerializeField]
    UILoginSuccessOperationManager opertaionManager;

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

    /// <summary>
    /// 头像下载后刷新
    /// </summary>
    public void RefreshData()
    {
        opertaionManager.RefreshData();
    }

    public void Select()
    {
        opertaionManager.Select();
    }

    public static UILoginSuccess Instance
    {
        get
        {
            return _Instance;
        }
    }
}
