/*
 * Fills the user panel through its operation manager: at Start and on each RefreshData it calls
 * SetData when MD.userInfo is set and Reset otherwise. Reset clears the panel unconditionally.
 */
using UnityEngine;

// 说明：用户信息（头像、名字、步数），游客显示默认
//-----------------------------------------------------------------------------
public class UIUserInfo : MonoBehaviour {

    [SerializeField]
    private UIUserInfoOperationManager operationManager;

    // 单例
    private static UIUserInfo _Instance;
    public static UIUserInfo Instance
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

    void Start()
    {
        // Refreshing in Start gives the panel its data on its first frame without any outside
        // call.
        RefreshData();
    }

    // 刷新：有用户显示用户，否则显示游客
    public void RefreshData()
    {
        if (MD.userInfo != null)
        {
            operationManager.SetData();
        }
        else
        {
            operationManager.Reset();
        }
    }

    public void Reset()
    {
        operationManager.Reset();
    }
}
