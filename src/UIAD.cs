/*
 * Shows the saved launch image for three seconds: CheckLocalAD does nothing without the file
 * ADDownloadTool saves; otherwise it decodes it into a texture on rawImg_AD and starts a coroutine
 * that opens go_Menu, waits and closes it.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// 说明：启动图，显示上次从通道配置下载保存的图片
//-----------------------------------------------------------------------------
public class UIAD : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private RawImage rawImg_AD;

    // 单例
    private static UIAD _Instance;
    public static UIAD Instance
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

    // 本地有启动图时显示几秒
    public void CheckLocalAD()
    {
        if (File.Exists(ADDownloadTool.ADTexPath))
        {
            // 2x2 is only a starting size; LoadImage resizes the texture to the image.
            Texture2D tex2D = new Texture2D(2, 2);
            tex2D.LoadImage(File.ReadAllBytes(ADDownloadTool.ADTexPath));
            rawImg_AD.texture = tex2D;
            StartCoroutine(IShowAD());
        }
    }

    private IEnumerator IShowAD()
    {
        go_Menu.SetActive(true);
        yield return new WaitForSeconds(3f);
        go_Menu.SetActive(false);
    }
}
