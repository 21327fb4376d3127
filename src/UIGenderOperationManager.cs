/*
 * Lets the player pick a gender with two toggles and stores it in MD_Net.Gender, 0 for female and
 * 1 for male, before moving on to the activation-code screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGenderOperationManager : MonoBehaviour
{


    [SerializeField]
    Toggle toggle_Male;
    [SerializeField]
    Toggle toggle_Female;


    public void SetData()
    {

        // Only 0 focuses the female toggle; every other value focuses the male one.
        if (MD_Net.Gender == 0)
        {
            toggle_Female.Select();
        }
        else
        {
            toggle_Male.Select();
        }
    }

    public void OnBtnOkClick()
    {
        UIGender.Instance.GoTo(ALNOZOMsgEnum.UIType.UIInputActiveCode);
    }

    public void OnToggleFemaleIsOn()
    {
        // The check keeps the handler from writing a gender when this toggle is switched off.
        if (toggle_Female.isOn)
        {
            Debug.Log(toggle_Female.isOn);
            MD_Net.Gender = 0;
        }
    }

    public void OnToggleMaleIsOn()
    {
        if (toggle_Male.isOn)
        {
            Debug.Log(toggle_Male.isOn);
            MD_Net.Gender = 1;
        }
    }
}
