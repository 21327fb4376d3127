/*
 * Runs the loading scene shown between screens. It stops all audio, spins a circle indicator and
 * waits a short delay. It then loads the scene named in GameSceneController.sceneName
 * asynchronously. Activation is held back until Unity reports the load as ready and is then
 * released, and the coroutine keeps yielding each frame until the operation completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 游戏的过场场景
/// </summary>
public class GameLoadingController : MonoBehaviour
{
    /// <summary>
    /// 旋转的圆圈
    /// </summary>
    [SerializeField]
    private Transform tr_LoadingCircle;

    /// <summary>
    /// AsyncOperation
    /// </summary>
    AsyncOperation ao;

    /// <summary>
    /// 过场延迟时间
    /// </summary>
    private float float_LoadingDelayTime = 0.5f;

    /// <summary>
    /// 重置音乐列表
    /// </summary>
    private void Reset()
    {
        //重置背景音乐
        AudioManager.Instance.StopMainMusic();
        //重置音效
        AudioManager.Instance.StopEffectMusic();

        //执行加载动画
        tr_LoadingCircle.DOLocalRotate(new Vector3(0, 0, 360), 1, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }

    #region Unity API

    void Start()
    {
        //加载完毕倒计时
        StartCoroutine("ILoadScene");
    } 

    #endregion

    private IEnumerator ILoadScene()
    {
        Reset();
        // The delay runs before loading starts, so the spinner is visible for at least half a
        // second.
        yield return new WaitForSeconds(float_LoadingDelayTime);

        Debug.Log(GameSceneController.sceneName);

        //async scene request
        ao = SceneManager.LoadSceneAsync(GameSceneController.sceneName);
        ao.allowSceneActivation = false;//加载完不会立即切换Scene,而是勇pregress 0.9）来标识
        while (!ao.isDone)//如果没有加载完
        {
            // While activation is disabled, progress stops at 0.9, so this check is what lets the
            // load finish; without it isDone would never become true.
            if (ao.progress >= 0.9f)
            {
                Debug.Log(ao.progress);
                ao.allowSceneActivation = true;
                //加载完毕
            }

            //wait for next now
            yield return null;
        }
    }
}
