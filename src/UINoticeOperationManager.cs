/*
 * Fills the notice text from the channel config, choosing the activated or unactivated notice by
 * whether the user has a vipId.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UINoticeOperationManager : MonoBehaviour
{
    [SerializeField]
    Text txt_Info;
    public void SetData()
    {
        // Without loaded config the text is left as it was.
        if (MD.gameChannelConfigData != null)
        {
            if (MD.userInfo != null && !string.IsNullOrEmpty(MD.userInfo.vipId))
            {

                txt_Info.text = "[公告]" + MD.gameChannelConfigData.settings.noticeActivate;
            }
            else
            {
                txt_Info.text = "[公告]" + MD.gameChannelConfigData.settings.noticeUnactivated;
            }
        }

    }
}
