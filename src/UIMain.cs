/*
 * Main menu screen that, on start, either resumes with a user already loaded or runs first-launch
 * setup, then shows itself. Its show and hide coroutines slide the start, register-or-logout,
 * audio-setting and buy rows in and out one after another. Focus is passed to
 * UIMainOperationManager after the rows have entered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class UIMain : UIBase
{
    private static UIMain _Instance;
    [SerializeField]
    UIMainOperationManager opertaionManager;
    [SerializeField]
    CanvasGroup canvasGroup_Start;
    [SerializeField]
    CanvasGroup canvasGroup_Register;
    [SerializeField]
    CanvasGroup canvasGroup_AudioSetting;
    [SerializeField]
    CanvasGroup canvasGroup_Buy;
    [SerializeField]
    CanvasGroup canvasGroup_LogOut;





    void Awake()
    {
        // Only the first UIMain to wake claims the singleton; later instances leave it unchanged.
        if (_Instance == null)
        {
            _Instance = this;
        }
    }
    void Start()
    {
        //直接登陆      
        
        if (MD.userInfo != null)
        {

            // With user data already present, setup is limited to the version, notice and system
            // info panels plus a server refresh of the user record.
            Show();
            VersionInfo.Instance.ShowChannelNum();
            VersionInfo.Instance.ShowVersionName();
            UINotice.Instance.Show();
            UISystemInfo.Instance.Show();
            DataCenter.MusicBackground_Request();
            DataCenter.UpdateUserInfo_Request(MD.userInfo.id);
        }
        else
        {
            //请求本地设置
            UIAD.Instance.CheckLocalAD();
            //请求本地已经登录的用户信息           
            //判断是否存在用户
            LocalUserInfoHandler.CheckLogin();
            SDK_Android.GetVersionName();
            SDK_Android.GetApplicationMetaData();
            SDK_Android.GetVersionCode();
            SDK_Android.GetRegisterID();
            //刷新头像等相关数据
            if (MD.userInfo != null)
            {
                // userInfo is checked again after CheckLogin, so the icon is requested only when a
                // user is set at this point.
                DataCenter.GetUserIcon_Request(MD.userInfo.icon);
            }
            //开启动画
            Show();
            DataCenter.MusicBackground_Request();
            DataCenter.MusicType_Request();
        }

    }
    protected override IEnumerator IShow()
    {

        // Reset puts every row off to the right at x = 1000, so each show slides in from the same
        // place.
        Reset();
        canvasGroup_Start.transform.DOLocalMoveX(100, 0.3f).SetEase(Ease.Linear);
        // Waits are 0.2 s but tweens last 0.3 s, so rows overlap: they start at 0, 0.2, 0.4 and
        // 0.6 s, and focus is set at 0.8 s while the buy row still moves until 0.9 s.
        yield return new WaitForSeconds(0.2f);
        // Register and logout share the y = -120 slot; a non-empty vipId chooses logout, matching
        // the row Reset activated.
        if (MD.userInfo != null && !string.IsNullOrEmpty(MD.userInfo.vipId))
        {
            canvasGroup_LogOut.transform.DOLocalMoveX(100, 0.3f).SetEase(Ease.Linear);
        }
        else
        {
            canvasGroup_Register.transform.DOLocalMoveX(100, 0.3f).SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(0.2f);
        canvasGroup_AudioSetting.transform.DOLocalMoveX(100, 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        canvasGroup_Buy.transform.DOLocalMoveX(100, 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        opertaionManager.SetData();
    }
    protected override IEnumerator IHide()
    {
        // Rows leave in the reverse order of IShow, sliding back out to x = 1000.
        canvasGroup_Buy.transform.DOLocalMoveX(1000, 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        canvasGroup_AudioSetting.transform.DOLocalMoveX(1000, 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        if (MD.userInfo != null && !string.IsNullOrEmpty(MD.userInfo.vipId))
        {
            canvasGroup_LogOut.transform.DOLocalMoveX(1000, 0.3f).SetEase(Ease.Linear);
        }
        else
        {
            canvasGroup_Register.transform.DOLocalMoveX(1000, 0.3f).SetEase(Ease.Linear);
        }
        yield return new WaitForSeconds(0.2f);
        canvasGroup_Start.transform.DOLocalMoveX(1000, 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
    }

    void Reset()
    {
        // Rows are stacked 120 units apart, from y = 0 for start down to -360 for buy.
        canvasGroup_Start.transform.localPosition = new Vector3(1000, 0, 0);
        canvasGroup_Register.transform.localPosition = new Vector3(1000, -120, 0);
        canvasGroup_AudioSetting.transform.localPosition = new Vector3(1000, -240, 0);
        canvasGroup_Buy.transform.localPosition = new Vector3(1000, -360, 0);
        canvasGroup_LogOut.transform.localPosition = new Vector3(1000, -120, 0);
        if (MD.userInfo != null && !string.IsNullOrEmpty(MD.userInfo.vipId))
        {
            canvasGroup_Register.gameObject.SetActive(false);
            canvasGroup_LogOut.gameObject.SetActive(true);
        }
        else
        {
            canvasGroup_Register.gameObject.SetActive(true);
            canvasGroup_LogOut.gameObject.SetActive(false);
        }
    }

    public void Select()
    {
        opertaionManager.SetData();
    }

    public static UIMain Instance
    {
        get
        {
            return _Instance;
        }
    }
}
