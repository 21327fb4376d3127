/*
 * Confirmation screen for logging out: SetData focuses the OK button, OK sends the logout request
 * to DataCenter, and back returns to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UILogOutOperationManager : MonoBehaviour
{
    [SerializeField]
    Button btn_OK;


    public void SetData()
    {
        btn_OK.Select();
    }

    public void OnBtnLogOutClick()
    {
        DataCenter.Logout_Request();
    }


    public void OnBtnBackClick()
    {
        UILogOut.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
}
