/*
 * Runs the start-run screen. Start works as a two-press button: the first press previews the
 * selected song, and the next press starts the game. The left and right buttons move the song
 * carousel and re-arm the first press, so the newly centred song gets previewed before the game
 * can start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStartRunOperationManager : MonoBehaviour
{
    [SerializeField]
    UIStartRunSongsPan songsPan;
    [SerializeField]
    Button btn_Start;

    /// <summary>
    /// When this is true, the next Start press plays a preview instead of loading the game.
    /// </summary>
    bool bool_IsFirstClick = true;

    public void Reset()
    {
        bool_IsFirstClick = true;
        songsPan.Reset();
    }

    public void SetData()
    {
        songsPan.SetData();
        Select();
    }
    public void Select()
    {
        btn_Start.Select();
    }

    public void OnBtnStartClick()
    {
        if (bool_IsFirstClick) //播放试听的歌曲
        {
            bool_IsFirstClick = false;
            // The background-music flag is cleared and the main music is stopped before the
            // preview, so the two tracks do not play together.
            MD.isPlayBackgroundMusic = false;
            AudioManager.Instance.StopMainMusic();
            // The preview plays the song at MD.musicIndex, which the songs panel keeps in step
            // with its carousel position.
            MusicController.Instance.PlayTryListeningMusic(MD.musicDownladListData[MD.musicIndex]);
        }
        else
        {
            // Downloads are stopped before the game scene loads.
            MusicDownloadTool.Instance.StopDownload();
            GameSceneController.LoadScene(GameSceneController.SceneType.MainGame);
        }
    }

    public void OnBtnLeftClick()
    {
        songsPan.LeftMove();
        bool_IsFirstClick = true;
    }

    public void OnBtnRightClick()
    {
        songsPan.RightMove();
        bool_IsFirstClick = true;
    }
}
