/*
 * Shows the end-of-run summary and sends the result to the server. SetData fills the step, calorie
 * and time texts from MD_Net, writes the calorie figure back to MD_Net.BurnCalories, puts focus on
 * the exit button and then uploads. UploadData reads that stored calorie value, so the calorie
 * step must run before it. ShowRank is a separate entry point that fades and scales in the ranking
 * line from a UserRank record. Reset clears every text and then calls
 * GameController.Instance.GameResult().
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIResultOperationManager : MonoBehaviour
{
    [SerializeField]
    Text txt_Steps;
    [SerializeField]
    Text txt_Kaloli;
    [SerializeField]
    Text txt_OverInfo;
    [SerializeField]
    Text txt_RunTime;

    [SerializeField]
    Button btn_Exit;

    [SerializeField]
    CanvasGroup canvasGroupOverInfo;

    /// <summary>
    /// Calories burned per step. For example, 1000 steps give 1000 × 0.043 = 43 kilocalories.
    /// </summary>
    float float_CaloriPerStep = 0.043f;

    public void SetData()
    {
        txt_Steps.text = MD_Net.GameTotalSteps.ToString() + "步";
        // The value is stored in MD_Net as well as shown, because UploadData sends
        // MD_Net.BurnCalories later in this same call.
        MD_Net.BurnCalories = MD_Net.GameTotalSteps * float_CaloriPerStep;
        txt_Kaloli.text = MD_Net.BurnCalories + "千卡";
        // MD_Net.Duration 表示跑了多少秒
        txt_RunTime.text = GetRunTime();
        btn_Exit.Select();

        UploadData();
    }


    /// <summary>
    /// 展示用户排行信息
    /// </summary>
    /// <param name="data"></param>
    public void ShowRank(DataClass.UserRank data)
    {
        // Alpha is set to 0 and the tweens are restarted, so each call replays the 0.3 s fade-in
        // and the shrink from 1.3 to 1 from the beginning.
        canvasGroupOverInfo.alpha = 0;
        canvasGroupOverInfo.DOFade(1f, 0.3f).SetEase(Ease.Linear).Restart();
        txt_OverInfo.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        txt_OverInfo.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.InOutBack).Restart();

        // A count of 0 takes the "0%" branch, which also avoids dividing by zero below.
        if (data.count > 0)
        {
            // Rank 1 gets its own branch because the formula would fall short of 100. With a count
            // of 10 it would give (10 − 1) / 10 = 90%.
            if (data.userRank == 1)
            {
                txt_OverInfo.text = "100% 的玩家！";
            }
            else
            {
                // This is the share of players ranked below this user, truncated to an integer.
                // For example, count 10 and rank 3 give (10 − 3) / 10 × 100 = 70, so the text
                // reads "70% 的玩家！".
                txt_OverInfo.text = (int)(((float)(data.count - data.userRank) / data.count) * 100) + "% 的玩家！";
            }
        }
        else
        {
            txt_OverInfo.text = "0% 的玩家！";
        }
    }

    public void Select()
    {
        btn_Exit.Select();
    }

    void UploadData()
    {
        int stepToday = MD_Net.GameTotalSteps % 100;
        // The upload and the rank request are sent only when user info exists and has a vipId.
        // Otherwise nothing is sent.
        if (MD.userInfo != null && MD.userInfo.vipId != null)
        {
            DataCenter.UploadGameData_Request(MD.userInfo.id, MD_Net.Duration, stepToday, MD_Net.BurnCalories);
            DataCenter.GetUserRank(MD.userInfo.id);
        }
    }

    public void Reset()
    {
        txt_Steps.text = string.Empty;
        txt_Kaloli.text = string.Empty;
        txt_OverInfo.text = string.Empty;
        txt_RunTime.text = string.Empty;

        GameController.Instance.GameResult();
    }


    public void OnBtnReplayClick()
    {
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
    }

    public void OnBtnExitClick()
    {
        GameSceneController.LoadScene(GameSceneController.SceneType.MainUI);
    }

    /// <summary>
    /// Formats MD_Net.Duration seconds as two-digit minutes and seconds. For example, 125 s gives
    /// minute 2 and second 5, which becomes "02分05秒". A minute value of 100 or more is printed in
    /// full.
    /// </summary>
    string GetRunTime()
    {
        int minute = MD_Net.Duration / 60;
        string minutestr = string.Empty;
        string secondstr = string.Empty;
        if (minute >= 10)
        {
            minutestr = minute.ToString();
        }
        else
        {
            minutestr = "0" + minute;
        }

        int second = MD_Net.Duration % 60;
        if (second < 10)
        {
            secondstr = "0" + second;
        }
        else
        {
            secondstr = second.ToString();
        }

        return minutestr + "分" + secondstr + "秒";
    }
}
