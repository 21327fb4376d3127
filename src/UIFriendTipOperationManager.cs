/*
 * Handlers for a prompt screen that route through UIFriendTip to the WeChat, music-type or main
 * screen; SetData focuses the try-play button first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIFriendTipOperationManager : MonoBehaviour
{

    [SerializeField]
    Button btn_TryPlay;


    public void SetData()
    {
        btn_TryPlay.Select();
    }

    public void OnBtnLoginClick()
    {
        UIFriendTip.Instance.GoTo(ALNOZOMsgEnum.UIType.UIWechat);
    }

    public void OnBtnTryClick()
    {
        UIFriendTip.Instance.GoTo(ALNOZOMsgEnum.UIType.UISelectMusicType);
    }

    public void OnBtnBackClick()
    {
        UIFriendTip.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
}
