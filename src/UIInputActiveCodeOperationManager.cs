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
    /// Sends the chosen gender and the typed activation code to the server.
    /// </summary>
    public void OnBtnOKClick()
    {
        DataCenter.ActivationCodeRegist_Request(MD_Net.Gender, keyBoardTool.GetInputCode());
    }

    public void OnBtnExitClick()
    {
        UIInputActiveCode.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

}
