/*
 * Runs the WeChat QR login screen. Showing it requests a QR code and selects the operation
 * manager, and RefreshData has the manager apply data. Each scan-status response then either
 * checks again, goes to the login-success screen for a bound account after requesting the icon in
 * MD.userInfo, or goes to the gender screen.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 微信扫码登录界面：绑定过的用户登录，未绑定的去注册
/// </summary>
public class UIWechat : UIBase
{
    private static UIWechat _Instance;
    [SerializeField]
    UIWechatOperationManager opertaionManager;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    protected override IEnumerator IShow()
    {
        //请求二维码，返回后 RefreshData
        DataCenter.WeiXinGetQRCode_Request();
        Select();
        yield break;
    }

    public void RefreshData()
    {
        opertaionManager.SetData();
    }

    public void WeiXinScanQRCodeResponse(DataClass.WeiXinScanQRCodeData_Repsonse data)
    {
        if (!data.status)
        {
            // 还没扫码：仍在本界面时继续轮询
            if (curretnUI == this)
            {
                opertaionManager.WeiXinScanQRCode();
            }
        }
        else if (data.body.isBind)
        {
            DataCenter.GetUserIcon_Request(MD.userInfo.icon);
            GoTo(ALNOZOMsgEnum.UIType.UILoginSuccess);
        }
        else
        {
            //未绑定，去注册
            GoTo(ALNOZOMsgEnum.UIType.UIGender);
        }
    }

    public void Select()
    {
        opertaionManager.Select();
    }

    public static UIWechat Instance
    {
        get
        {
            return _Instance;
        }
    }
}
