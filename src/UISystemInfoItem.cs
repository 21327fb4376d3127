/*
 * Shows one push-message row. Type "0" shows a user's step count with the number in yellow, and
 * type "2" shows the message text. Both types start the loop animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISystemInfoItem : MonoBehaviour
{
    [SerializeField]
    private Text txt_Info;
    [SerializeField]
    private FrameAnim frameAnim;

    public void Reset()
    {
        gameObject.SetActive(false);
        txt_Info.text = string.Empty;
    }

    public void SetData(DataClass.JGPushData data)
    {
        gameObject.SetActive(true);
        // Any other type makes the row visible, but the text stays as Reset left it and no
        // animation starts.
        if (data.type == "0")
        {
            frameAnim.ShowLoopAnim();
            txt_Info.text = data.userName + "今日跑了" + ColorTextTool.Yellow + data.steps + ColorTextTool.ColorEnd + "步!";
        }
        if (data.type == "2")
        {
            frameAnim.ShowLoopAnim();
            txt_Info.text = data.message;
        }
    }
}
