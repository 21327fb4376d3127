/*
 * Maps the two music-type buttons to the first and second entries of MD.musicTypeData and requests
 * the music list for the chosen type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class UISelectMusicTypeOperationManager : MonoBehaviour
{
    [SerializeField]
    Button btn_Type1;

    public void SetData()
    {
        btn_Type1.Select();
    }

    public void OnBtnType1Click()
    {
        // The current UI selection is cleared before the request.
        EventSystem.current.SetSelectedGameObject(null);
        // The count check guards the index. If the list has no entry here, MusicTypeID keeps its
        // previous value, but the list request is still sent.
        if (MD.musicTypeData.Count > 0)
        {
            MD_Net.MusicTypeID = MD.musicTypeData[0].id;
        }
        DataCenter.MusicList_Request();
    }
    public void OnBtnType2Click()
    {
        EventSystem.current.SetSelectedGameObject(null);
        if (MD.musicTypeData.Count > 1)
        {
            MD_Net.MusicTypeID = MD.musicTypeData[1].id;
        }
        DataCenter.MusicList_Request();
    }
}
