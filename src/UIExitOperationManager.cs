/*
 * Pause menu. SetData freezes play by pausing both audio channels, setting Time.timeScale to 0 and
 * marking the game as not started. Continue hides the menu and undoes each of these steps. Exit
 * restores the time scale, stops the audio and shows the result screen.
 */
using UnityEngine;
using UnityEngine.UI;

// 说明：退出UI的操作和管理中心
//-----------------------------------------------------------------------------
public class UIExitOperationManager : MonoBehaviour {

    // 按钮（通过编辑器给当前按钮附加数据）
    //-------------------------------------------------------------------------
    // 退出按钮
    [SerializeField]
    private Button btn_Exit;

    // 初始化该界面显示
    //-------------------------------------------------------------------------
    public void SetData()
    {
        btn_Exit.Select();
        Pause();
    }

    // 暂停游戏
    private void Pause()
    {
        AudioManager.Instance.PauseMainMusic();
        AudioManager.Instance.PauseEffectMusic();
        // At 0, scaled-time waits such as the countdown's WaitForSeconds hold, while real-time
        // waits like UIConnecting's keep running.
        Time.timeScale = 0f;
        GameController.SetIsGameStart(false);
    }

    // 取消暂停
    private void UnPause()
    {
        Time.timeScale = 1f;
        AudioManager.Instance.UnPauseMainMusic();
        AudioManager.Instance.UnPauseEffectMusic();
        GameController.SetIsGameStart(true);
    }

    // 点击返回按钮
    public void OnBtnContinueClick()
    {
        UIExit.Instance.Hide();
        // The menu is hidden first, then time, audio and the game flag are restored.
        UnPause();
    }

    // 点击退出按钮
    public void OnBtnExitClick()
    {
        // Time scale returns to 1 before the result screen opens, but the game flag stays false
        // and the music is stopped, not resumed.
        Time.timeScale = 1f;
        AudioManager.Instance.StopMainMusic();
        AudioManager.Instance.StopEffectMusic();
        UIExit.Instance.Hide();
        UIResult.Instance.Show();
    }
}
