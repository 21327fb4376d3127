/*
 * Runs a 3-2-1 countdown with a shrinking-number animation, then hides the countdown UI and calls
 * the caller's callback. SetData restarts the countdown and keeps one running coroutine in
 * cor_CountDown. GameResult stops that coroutine, and with it the hide and the callback.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// 说明：3 2 1开始倒计时UI
//-----------------------------------------------------------------------------
public class UICountDownOperationManager : MonoBehaviour
{
    // UI文本
    [SerializeField]
    private Text txt_CountDown;

    // 整体UI的基础状态
    [SerializeField]
    private CanvasGroup canvasGroup;

    // 倒数计时器
    private int countDown = 3;

    // 倒数计时协程
    private Coroutine cor_CountDown;

    // 计数UI
    //-------------------------------------------------------------------------
    public void SetData(System.Action callBack)
    {
        Reset();

        // 初始化显示
        countDown = 3;
        txt_CountDown.text = countDown.ToString();

        AudioManager.Instance.PlayCountDownMainMusic();
        // A countdown still running is stopped so only one hides the screen and calls back.
        if (cor_CountDown != null)
        {
            StopCoroutine(cor_CountDown);
        }
        cor_CountDown = StartCoroutine(ICountDown(callBack));
    }

    // 倒计时协程
    private IEnumerator ICountDown(System.Action callBack)
    {
        // The loop runs i = 3, 2, 1, one second each, so the callback comes about three seconds
        // plus one frame after SetData.
        for (int i = countDown; i > 0; i--)
        {
            // 重置缩放
            txt_CountDown.transform.localScale = Vector3.one;
            // Each number starts at full size and shrinks to 0.7 over 0.8 seconds, finishing
            // before the next number appears.
            txt_CountDown.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.8f).SetEase(Ease.InOutBack);

            // 进度
            txt_CountDown.text = i.ToString();
            // This is scaled time, so with Time.timeScale at 0, as the exit screen sets it, the
            // countdown holds on its current number.
            yield return new WaitForSeconds(1f);
        }

        yield return null;
        UICountDown.Instance.Hide();
        callBack();
    }

    // 重置
    private void Reset()
    {
        // 重置数字大小变化，在重新撰写
        txt_CountDown.transform.localScale = Vector3.one;
    }

    // 出现游戏结果
    public void GameResult()
    {
        // Stopping here skips both the Hide and the callback at the end of ICountDown.
        StopCoroutine(cor_CountDown);
    }
}
