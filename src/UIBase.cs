using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UI界面的基类
/// </summary>
public partial class UIBase : MonoBehaviour
{
    /// <summary>
    /// UI类型
    /// </summary>
    public ALNOZOMsgEnum.UIType uiType;

    /// <summary>
    /// UI控件对象
    /// </summary>
    [SerializeField]
    private GameObject go_Menu;

    /// <summary>
    /// 当前UI
    /// </summary>
    public static UIBase curretnUI;

    #region Unity API

    void Awake()
    {
        // Registers under the key "UIMessage" plus this screen's uiType name, so only messages for
        // this screen reach GoHandler.
        MsgSystem.AddEvent(MsgType.UIMessage, uiType.ToString(), GoHandler);
    }

    #endregion

    #region Normal API

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Set before the show coroutine starts, so curretnUI already points here while the show
        // effect runs.
        curretnUI = this;
        go_Menu.SetActive(true);
        StartCoroutine(IShow());
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        StartCoroutine(IHide());
    }

    /// <summary>
    /// 显示效果，子类重写
    /// </summary>
    protected virtual IEnumerator IShow()
    {
        yield break;
    }

    /// <summary>
    /// 隐藏效果，默认直接隐藏
    /// </summary>
    protected virtual IEnumerator IHide()
    {
        go_Menu.SetActive(false);
        yield break;
    }

    #endregion

    #region 调度消息方法

    /// <summary>
    /// 调度消息
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="msg"></param>
    public void GoHandler(string eType, ALNOZOMsg msg)
    {
        // Checked again so a handler registered under a matching key still ignores messages of
        // other types.
        if (uiType.ToString() == msg.type)
        {
            Show();
        }
    }

    /// <summary>
    /// GoTo 跳转
    /// </summary>
    /// <param name="_uiType"></param>
    public void GoTo(ALNOZOMsgEnum.UIType _uiType)
    {
        StartCoroutine(IGoTo(_uiType));
    }

    /// <summary>
    /// I GoTo
    /// </summary>
    /// <param name="_uiType"></param>
    /// <returns></returns>
    private IEnumerator IGoTo(ALNOZOMsgEnum.UIType _uiType)
    {
        //将eventSystem置空
        EventSystem.current.SetSelectedGameObject(null);
        // The hide effect must finish before the next screen is told to show, or both would
        // animate at once.
        yield return StartCoroutine(IHide());
        MsgSystemHandler.BroadCastUIMsg(new ALNOZOMsg(_uiType.ToString()));
        // Deactivated after the broadcast; if the target is this same screen, its Show runs first
        // and is then turned off here.
        go_Menu.SetActive(false);
    }

    #endregion

}
