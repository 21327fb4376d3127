/*
 * Prompts the player to download a newer app package. Show reads the update-check response and,
 * only when its body flags an update, opens the menu, stores the download address and selects the
 * OK button. OK then opens that address through Application.OpenURL, and Back hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;

// 说明：有新版本时提示更新，OK打开下载地址
//-----------------------------------------------------------------------------
public class UIUpdateApk : MonoBehaviour {

    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private Button btn_OK;

    // 单例
    private static UIUpdateApk _Instance;
    public static UIUpdateApk Instance
    {
        get { return _Instance; }
    }

    // 下载地址
    private string url;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    // 只在需要更新时显示
    public void Show(DataClass.GameUpdateApkURL_Response data)
    {
        // When update is false nothing changes, so url keeps whatever an earlier call stored.
        if (data.body.update)
        {
            go_Menu.SetActive(true);
            url = data.body.url;
            // Selecting the button gives it focus in the event system, so a confirm key acts on it
            // straight away.
            btn_OK.Select();
        }
    }

    public void OnBtnOKClick()
    {
        Application.OpenURL(url);
    }

    public void OnBtnBackClick()
    {
        go_Menu.SetActive(false);
    }
}
