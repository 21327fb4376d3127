/*
 * Network-wait overlay. Show turns on the menu with a spinning circle. If Hide has not been called
 * within float_TimeOut seconds of real time, Show also opens the info panel and clears the UI
 * selection. Hide turns the menu off and restores the remembered selection. bool_IsShow is the
 * flag the waiting coroutine checks to learn whether Hide already ran.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

// 说明：联网转圈，这个UI会放在所有UI最前面
//-----------------------------------------------------------------------------
public class UIConnecting : MonoBehaviour {

    // UI显示控件
    //-------------------------------------------------------------------------
    [SerializeField]
    private GameObject go_Menu;
    [SerializeField]
    private GameObject go_InfoPan;
    [SerializeField]
    private Transform tr_LoadingCircle;

    // 单例
    private static UIConnecting _Instance;
    public static UIConnecting Instance
    {
        get { return _Instance; }
    }

    // 其他参数
    private GameObject go_CurrentSelect;
    private bool bool_IsShow = true;
    private float float_TimeOut = 1f;

    void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    void Start()
    {
        // Loops forever (-1), turning once per second at an even speed; FastBeyond360 lets the
        // full 360-degree turn play rather than being read as no rotation.
        tr_LoadingCircle.DOLocalRotate(new Vector3(0, 0, 360), 1f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }
     
    // 显示UI，超时后显示提示面板
    public void Show()
    {
        // Started by name so it can be stopped by name; an earlier wait is stopped so it cannot
        // open the panel early.
        StopCoroutine("IShow");
        StartCoroutine("IShow");
    }

    private IEnumerator IShow()
    {
        // 激活UI，延时显示菜单
        bool_IsShow = true;
        go_Menu.SetActive(true);
        go_InfoPan.SetActive(false);

        // 倒数计时器
        float startTime = Time.realtimeSinceStartup;
        // Real time is used, so the one-second wait still ends while Time.timeScale is 0, as it is
        // on the pause screen.
        while (Time.realtimeSinceStartup - startTime < float_TimeOut)
        {
            yield return null;
        }

        // 活动时间到
        if (bool_IsShow)
        {
            go_InfoPan.SetActive(true);
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                // The selection is stored so Hide can give it back; clearing it stops input
                // reaching buttons behind the overlay.
                go_CurrentSelect = EventSystem.current.currentSelectedGameObject;
                EventSystem.current.SetSelectedGameObject(null);
            }
        }
    } 

    // 隐藏UI
    public void Hide()
    {
        // The waiting coroutine is not stopped here; the cleared flag is what keeps it from
        // opening the panel.
        bool_IsShow = false;
        go_Menu.SetActive(false);

        // 激活之前的当前选中状态
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(go_CurrentSelect);
        }
    }
}
