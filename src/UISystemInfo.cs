/*
 * Shows the list of friend runs and system push messages: Show turns the menu object on and then
 * has the serialized operation manager fill it. The first instance to wake becomes the static
 * Instance.
 */
using UnityEngine;

// 说明：好友跑步和系统推送消息列表
//-----------------------------------------------------------------------------
public class UISystemInfo : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private UISystemInfoOperationManager operationManager;

    // 单例
    private static UISystemInfo _Instance;
    public static UISystemInfo Instance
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

    // 显示并刷新消息列表
    public void Show()
    {
        go_Menu.SetActive(true);
        operationManager.SetData();
    }
}
