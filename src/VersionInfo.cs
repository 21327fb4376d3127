/*
 * Writes MD.channel and MD.versionName into two serialized text fields. Each field is written only
 * when its own method is called, and the first instance to wake becomes the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

// 说明：显示渠道号和版本名
//-----------------------------------------------------------------------------
public class VersionInfo : MonoBehaviour {

    [SerializeField]
    private Text txt_ChannelNum;
    [SerializeField]
    private Text txt_VersionName;

    // 单例
    private static VersionInfo _Instance;
    public static VersionInfo Instance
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

    public void ShowChannelNum()
    {
        txt_ChannelNum.text = MD.channel;
    }

    public void ShowVersionName()
    {
        txt_VersionName.text = MD.versionName;
    }
}
