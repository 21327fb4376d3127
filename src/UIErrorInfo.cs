/*
 * Error popup: Show opens go_Menu and hands the text to the manager, and Hide only closes the
 * menu, leaving the text in place. Only the first UIErrorInfo to wake becomes Instance.
 */
using UnityEngine;

// 说明：网络请求错误信息弹窗
//-----------------------------------------------------------------------------
public class UIErrorInfo : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private UIErrorInfoOperationManager operationManager;

    // 单例
    private static UIErrorInfo _Instance;
    public static UIErrorInfo Instance
    {
        get { return _Instance; }
    }

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    // 显示错误信息
    public void Show(string info)
    {
        go_Menu.SetActive(true);
        operationManager.SetData(info);
    }

    // 隐藏UI
    public void Hide()
    {
        go_Menu.SetActive(false);
    }
}
