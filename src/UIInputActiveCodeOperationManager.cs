using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIInputActiveCodeOperationManager : MonoBehaviour
{
    [SerializeField]
    KeyBoardTool keyBoardTool;


    /// <summary>
    /// Focus and keyboard state are both handled by the keyboard tool.
    /// </summary>
    public void SetData()
    {
        keyBoardTool.SetData();
    }

    public void Select()
    {
        keyBoardTool.Select();
    }

    /// <summary>
    /// Does nothing as written.
    /// </summary>
    public void OnBtnOKClick()
    {

    }

    public void OnBtnExitClick()
    {
        UIInputActiveCode.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

}
