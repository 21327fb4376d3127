/*
 * Passes SetData on to the system-info panel.
 */
using UnityEngine;

public class UISystemInfoOperationManager : MonoBehaviour
{
    [SerializeField]
    private UISystemInfoPan infoPan;

    public void SetData()
    {
        infoPan.SetData();
    }
}
