/*
 * Exit dialog that GameController opens when Escape is pressed: Show opens go_Menu and calls the
 * manager's SetData, and Hide only closes the menu. Only the first instance to wake is kept.
 */
using UnityEngine;

// 说明：游戏中的退出对话框
//-----------------------------------------------------------------------------
public class UIExit : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private UIExitOperationManager operationManager;

    // 单例
    private static UIExit _Instance;
    public static UIExit Instance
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

    // 显示并暂停游戏
    public void Show()
    {
        go_Menu.SetActive(true);
        operationManager.SetData();
    }

    // 隐藏UI
    public void Hide()
    {
        go_Menu.SetActive(false);
    }
}
