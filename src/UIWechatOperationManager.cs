/*
 * Shows a WeChat QR code built from MD.wxQRCode and sends one scan request three seconds later.
 * The back button returns to the main UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIWechatOperationManager : MonoBehaviour
{
    [SerializeField]
    Button btn_Back;

    [SerializeField]
    RawImage rawImg_QRCode;

    /// <summary>
    /// Delay in seconds before the scan request is sent.
    /// </summary>
    float float_WaitTime = 3f;

    public void SetData()
    {
        Select();
        //产生二维码
        rawImg_QRCode.texture = ZXingQRCodeTool.CreateQRCode(MD.wxQRCode);
        //等待扫码
        WeiXinScanQRCode();
    }

    public void Select()
    {
        btn_Back.Select();
    }


    public void WeiXinScanQRCode()
    {
        // Each call starts a new coroutine, so calling it again adds another delayed request.
        StartCoroutine(IWeiXinScanQRCode());
    }

    IEnumerator IWeiXinScanQRCode()
    {
        yield return new WaitForSeconds(float_WaitTime);
        DataCenter.WeiXinScanQRCode_Request();
    }

    public void OnBtnBackClick()
    {
        UIWechat.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
}
