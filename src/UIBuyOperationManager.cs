/*
 * Purchase screen. It focuses the back button, draws a QR code from the channel config's fittings
 * string, and returns to the main UI on back.
 */
using UnityEngine;
using UnityEngine.UI;

// 说明：购买UI，处理信息
//-----------------------------------------------------------------------------
public class UIBuyOperationManager : MonoBehaviour {

    // 按钮
    //-----------------------------------------------------------------------------

    // 返回
    [SerializeField]
    private Button btn_Back;

    // 二维码图片上
    [SerializeField]
    private RawImage rawImg_QRCode;

    // 初始化购买UI
    //-----------------------------------------------------------------------------
    public void SetData()
    {
        btn_Back.Select();

        // With no channel config loaded, the RawImage keeps whatever texture it had before.
        if (MD.gameChannelConfigData != null) {
            rawImg_QRCode.texture = ZXingQRCodeTool.CreateQRCode(MD.gameChannelConfigData.settings.fittings);
        }
    }

    // 点击返回按钮
    public void OnBtnBackClick() {
        UIBuy.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
}
