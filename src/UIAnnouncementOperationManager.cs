/*
 * Scrolls a notice text leftward across a strip rollingTime times. A coroutine launches one
 * DOTween move per pass and waits for it to finish. Each move ends by snapping the text back to
 * startPosX for the next pass.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnnouncementOperationManager : MonoBehaviour {

    // UI滚动公告交互
    [SerializeField]
    private Transform tr_AnnouncementItem;
    [SerializeField]
    private Text txt_Info;

    // 默认终点位置
    private float width;

    // 公告开始位置
    private float startPosX = 600;

    // 滚动速度
    private float speed = 30f;

    // 公告框的宽
    private float widthDefault = 1300;

    // 滚动次数
    private int rollingTime = 3;

    // 设置滚动消息UI公告的数据
    public void SetData(string info)
    {
        Reset();
        txt_Info.text = info;
        // The end point is far enough left for the whole text to leave the strip. For a 200-wide
        // text: 600 - (1300 + 200) = -900, so each pass lasts 900 / 30 = 30 seconds.
        width = startPosX - (widthDefault + txt_Info.preferredWidth);
        // An earlier notice's scroll is stopped so it launches no more moves.
        StopAllCoroutines();
        StartCoroutine(IRollingAnnouncement());
    }

    // 滚动一次公告
    private IEnumerator IRollingAnnouncement()
    {
        for (int i = 0; i < rollingTime; i++)
        {
            // 向左平移
            tr_AnnouncementItem.DOLocalMoveX(width, -width / speed).SetEase(Ease.Linear).OnComplete(Reset);
            // The wait matches the tween duration, so the next move starts just as the previous
            // one completes.
            yield return new WaitForSeconds(-width / speed);
        }
    }

    // 恢复初始状态
    private void Reset()
    {
        tr_AnnouncementItem.DOKill();
        tr_AnnouncementItem.localPosition = new Vector3(startPosX, 0, 0);
    }
}
