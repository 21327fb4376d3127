/*
 * Renders text as a 256-pixel square QR code texture. ZXing's QRCodeWriter encodes the text into a
 * bit matrix, each set module is drawn black and each clear one white, and Apply uploads the
 * pixels before the texture is returned.
 */
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

/// <summary>
/// 生成二维码图片
/// </summary>
public class ZXingQRCodeTool
{
    static int int_Size = 256;

    public static Texture2D CreateQRCode(string text)
    {
        BitMatrix matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, int_Size, int_Size);
        Texture2D tex = new Texture2D(int_Size, int_Size);
        for (int x = 0; x < int_Size; x++)
        {
            for (int y = 0; y < int_Size; y++)
            {
                // 贴图原点在左下角，行要倒过来
                tex.SetPixel(x, y, matrix[x, int_Size - 1 - y] ? Color.black : Color.white);
            }
        }
        tex.Apply();
        return tex;
    }
}
