/*
 * Lays out one pooled card per downloaded song in a row 520 units apart along x. The current song
 * sits at x = 0 facing forward, and the other cards are turned ±80° on y. Each move tweens every
 * card by 520 over 0.2 s and turns the outgoing and incoming cards. It then copies the new index
 * into MD.musicIndex for other screens to read. Input is disabled at the start of a move and
 * turned back on when a tween completes, or at once if the move is blocked.
 */
using UnityEngine;
using DG.Tweening;

public class UIStartRunSongsPan : MonoBehaviour
{
    [SerializeField]
    NewObjectPooler newObjectPooler;

    /// <summary>
    /// UIStartRunMusicItem控件
    /// </summary>
    [SerializeField]
    GameObject[] go_SongsItems;

    int int_SongIndex;
    float float_XPos = 520f;
    float float_YRightRot = 80f;
    float float_YLeftRot = -80f;


    public void Reset()
    {
        int_SongIndex = 0;
        MD.musicIndex = 0;
        for (int i = 0; i < go_SongsItems.Length; i++)
        {
            go_SongsItems[i].GetComponent<UIStartRunMusicItem>().Reset();
        }
    }
    //MD.musicList 里面的数量 可能大于 1 所以这里 长度应该 根据 MD.musicList.Count 来实现动态分配
    public void SetData()
    {
        newObjectPooler.Reset();
        // The array is rebuilt to match the song count after the pool is cleared, so the cards
        // from the last call are not kept.
        go_SongsItems = new GameObject[MD.musicDownladListData.Count];
        for (int i = 0; i < MD.musicDownladListData.Count; i++)
        {
            GameObject go = newObjectPooler.GetPooledGameObject();
            go_SongsItems[i] = go;
            go.SetActive(true);
            go.transform.localPosition = new Vector3(i * float_XPos, 0, 0);
            // A pooled card may still be turned from earlier moves; index 0 faces forward.
            go.transform.localRotation = Quaternion.identity;
            if (i != 0)
            {
                // Cards to the right of the centre are turned toward it.
                go.transform.localRotation = Quaternion.Euler(new Vector3(0, float_YRightRot, 0));
            }
            UIStartRunMusicItem item = go.GetComponent<UIStartRunMusicItem>();
            item.SetData(MD.musicDownladListData[i]);
        }
    }

    public void LeftMove()
    {
        DisableInput();
        // Already at the first song, or left of it on an empty list: input must be re-enabled
        // here since no tween will do it.
        if (int_SongIndex <= 0)
        {
            int_SongIndex = 0;
            EnableInput();
            return;
        }

        for (int i = 0; i < go_SongsItems.Length; i++) //UIStartRunMusicItem数组
        {
            if (i == int_SongIndex)
            {
                go_SongsItems[i].transform.DORotate(new Vector3(0, float_YRightRot, 0), 0.2f).SetEase(Ease.Linear);
            }
            if (i == int_SongIndex - 1)
            {
                go_SongsItems[i].transform.DORotate(Vector3.zero, 0.2f).SetEase(Ease.Linear);
            }

            // Each card's tween re-enables input when it finishes, so EnableInput runs once per
            // card.
            go_SongsItems[i].transform.DOLocalMoveX(go_SongsItems[i].transform.localPosition.x + float_XPos, 0.2f, false).SetEase(Ease.Linear).OnComplete(EnableInput);
        }
        int_SongIndex--;
        MD.musicIndex = int_SongIndex;
    }

    public void RightMove()
    {
        DisableInput();
        // The move is blocked at the last song. At that point the index is clamped to Count − 1
        // and input is restored directly.
        if (int_SongIndex >= MD.musicDownladListData.Count - 1)
        {
            int_SongIndex = MD.musicDownladListData.Count - 1;
            EnableInput();
            return;
        }

        for (int i = 0; i < go_SongsItems.Length; i++) //UIStartRunMusicItem数组
        {
            if (i == int_SongIndex)
            {
                // Example: at index 2, card 2 turns to −80°, card 3 turns to face forward, and
                // every card shifts left 520. That takes card 3 from x = 3×520 − 2×520 = 520 to x
                // = 0.
                go_SongsItems[i].transform.DORotate(new Vector3(0, float_YLeftRot, 0), 0.2f).SetEase(Ease.Linear);
            }
            if (i == int_SongIndex + 1)
            {
                go_SongsItems[i].transform.DORotate(Vector3.zero, 0.2f).SetEase(Ease.Linear);
            }

            go_SongsItems[i].transform.DOLocalMoveX(go_SongsItems[i].transform.localPosition.x - float_XPos, 0.2f, false).SetEase(Ease.Linear).OnComplete(EnableInput);
        }
        int_SongIndex++;
        MD.musicIndex = int_SongIndex;
    }

    void DisableInput()
    {
        EventSystemController.Disable();
    }
    void EnableInput()
    {
        EventSystemController.Enable();
    }
}
