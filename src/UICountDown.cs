/*
 * Shows the countdown screen through UIBase.Show, then gives the callback to its manager, which
 * calls it when the count ends; GameController passes GameStart here.
 */
using UnityEngine;

/// <summary>
/// 游戏开始前的 3 2 1 倒计时界面
/// </summary>
public class UICountDown : UIBase
{
    private static UICountDown _Instance;
    [SerializeField]
    UICountDownOperationManager opertaionManager;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    /// <summary>
    /// 显示并开始倒计时，结束后回调
    /// </summary>
    public void Show(System.Action callBack)
    {
        // The screen is shown before the count starts, so the count runs on a visible panel.
        Show();
        opertaionManager.SetData(callBack);
    }

    public static UICountDown Instance
    {
        get
        {
            return _Instance;
        }
    }
}
