/*
 * Shows one song card in the start-run carousel. It fills the name and starts an asynchronous
 * cover download, and Reset restores the default cover.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIStartRunMusicItem : MonoBehaviour
{
    [SerializeField]
    Text txt_Name;
    [SerializeField]
    RawImage rawImg_Cover;
    [SerializeField]
    Texture2D tex2DDefault;
    Texture2D tex2D;
    string id;

    public void Reset()
    {
        id = string.Empty;
        txt_Name.text = string.Empty;
        rawImg_Cover.texture = tex2DDefault;
    }

    public void SetData(DataClass.MusicData data)
    {
        // The item's id is taken from the song's typeId, not from a song id.
        id = data.typeId;
        txt_Name.text = data.name;
        SetRawImgData(data.coverImage);
    }

    void SetRawImgData(string url)
    {
        DataServerUnity.Instance.Get(url, RawImgCallBack);
    }

    void RawImgCallBack(bool isSuccess, Texture2D tex)
    {
        // The download may finish after the card's image has been destroyed. Unity's null check on
        // rawImg_Cover skips the assignment in that case. A failed download leaves the current
        // cover, which is the default after Reset.
        if (isSuccess && rawImg_Cover != null)
        {
            rawImg_Cover.texture = tex;
        }
    }
}
