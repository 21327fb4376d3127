/*
 * Opens its menu and hands the announcement text to its operation manager, which does the
 * scrolling; only the first instance to wake becomes Instance.
 */
using UnityEngine;

// 说明：滚动公告
//-----------------------------------------------------------------------------
public class UIAnnouncement : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private UIAnnouncementOperationManager operationManager;

    // 单例
    private static UIAnnouncement _Instance;
    public static UIAnnouncement Instance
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

    // 显示并滚动公告
    public void Show(string info)
    {
        // The menu is opened before SetData, so the manager works on a visible panel.
        go_Menu.SetActive(true);
        operationManager.SetData(info);
    }
}
