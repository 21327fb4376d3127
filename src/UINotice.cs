/*
 * Notice text panel: Show opens go_Menu and has the manager refresh its text; nothing here closes
 * it. Only the first instance to wake becomes Instance.
 */
using UnityEngine;

// 说明：公告文字（激活/未激活）
//-----------------------------------------------------------------------------
public class UINotice : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private UINoticeOperationManager operationManager;

    // 单例
    private static UINotice _Instance;
    public static UINotice Instance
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

    // 显示并刷新公告
    public void Show()
    {
        // The menu is opened before SetData, so the manager fills a visible panel.
        go_Menu.SetActive(true);
        operationManager.SetData();
    }
}
