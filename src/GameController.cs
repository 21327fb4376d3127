/*
 * Runs one game: Start zeroes the MD_Net totals and shows the countdown, whose callback GameStart
 * starts the timer, score, track light and selected song, then opens input. While the static
 * isGameStart flag is set, Update turns any left or right key press into one step; GameResult
 * clears it, so later presses are ignored.
 */
using UnityEngine;

/// <summary>
/// 游戏场景的总控：倒计时后开始，按键计步，Escape 打开退出界面
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instance
	{
		get
		{
			return _Instance;
		}
	}

	private static GameController _Instance;

	static bool isGameStart;

	[SerializeField]
	GameFootController gameFootController;
	[SerializeField]
	GameScoreControlelr gameScoreControlelr;
	[SerializeField]
	GameRunningMachineController gameRunningMachineController;
	[SerializeField]
	GameTimeController gameTimeController;

	#region return unity function .
	void Awake()
	{
		if (_Instance == null)
		{
			_Instance = this;
		}
	}

	void Start()
	{
		MD_Net.GameTotalSteps = 0;
		MD_Net.Duration = 0;
		MD_Net.BurnCalories = 0;
		UICountDown.Instance.Show (GameStart);
	}

	void Update()
	{
		if (!isGameStart)
		{
			return;
		}
		// Left and right are checked separately, so a left and a right key pressed in the same
		// frame count as two steps.
		if (Input.GetKeyDown (GameKeyCodes.Left1 ()) || Input.GetKeyDown (GameKeyCodes.Left2 ()) || Input.GetKeyDown (GameKeyCodes.Left3 ()))
		{
			Step (true);
		}
		if (Input.GetKeyDown (GameKeyCodes.Right1 ()) || Input.GetKeyDown (GameKeyCodes.Right2 ()) || Input.GetKeyDown (GameKeyCodes.Right3 ()))
		{
			Step (false);
		}
		// Escape opens the exit dialog but leaves isGameStart set.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			UIExit.Instance.Show ();
		}
	}
	#endregion

	public static void SetIsGameStart(bool isStart)
	{
		isGameStart = isStart;
	}

	void GameStart()
	{
		gameTimeController.GameStart ();
		gameScoreControlelr.GameScoreBgAnim ();
		gameRunningMachineController.SetLightMoveAnim ();
		// MD.musicIndex must be a valid index into MD.musicDownladListData, or this throws.
		MusicController.Instance.PlayGameMusic (MD.musicDownladListData [MD.musicIndex]);
		SetIsGameStart (true);
	}

	// 游戏结束，计时停止
	public void GameResult()
	{
		SetIsGameStart (false);
		gameTimeController.GameResult ();
	}

	// 一步：先加步数，脚印、分数、跑道和脚步声都读新的步数
	void Step(bool isLeft)
	{
		MD_Net.GameTotalSteps++;
		if (isLeft)
		{
			gameFootController.Left ();
		}
		else
		{
			gameFootController.Right ();
		}
		gameScoreControlelr.UpdateUI ();
		gameRunningMachineController.TrackFX ();
		AudioManager.Instance.PlayFootEffectMusic ();
	}
}
