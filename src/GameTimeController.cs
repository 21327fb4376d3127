/*
 * Counts whole seconds in a coroutine started by GameStart, writes them to MD_Net.Duration and
 * shows them as minutes and seconds. At a full hour it stops the count, ends the game and opens
 * the result screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameTimeController : MonoBehaviour
{
	[SerializeField]
	Text txt_Time;

	int seconds;

	Coroutine cor_StartTime;

	float float_OneHour = 3600.0f;

	#region Start Time and Update Time Func .

	public void GameStart()
	{
		seconds = 0;

		// The stored handle is what GameResult and the hour check stop.
		cor_StartTime = StartCoroutine ("IStartTime");
	}

	public void GameResult()
	{
		if (cor_StartTime != null) 
		{
			StopCoroutine (cor_StartTime);
		}
	}

	IEnumerator IStartTime()
	{
		while (true) 
		{
			yield return new WaitForSeconds (1);

			seconds++;

			MD_Net.Duration = seconds;

			UpdateUI ();

			CheckOneHourTime ();
		}
	}

	void UpdateUI()
	{
		// For example, 754 seconds shows "12:34". Minutes are not capped at 59.
		int minutes = seconds / 60;
		string minute = string.Empty;
		string second = string.Empty;

		if (minutes >= 10) 
		{
			minute = minutes.ToString ();
		} 
		else 
		{
			minute = "0" + minutes;
		}

		int secondsResult = seconds% 60;
		if (secondsResult < 10) 
		{
			second = "0" + secondsResult;
		} 
		else 
		{
			second = secondsResult.ToString ();
		}

		txt_Time.text = minute + ":" + second;
	}

	void CheckOneHourTime( )
	{
		//时间到了跳转到显示分数的界面

		if (seconds % float_OneHour == 0) 
		{
			// The check matches at 3600 seconds. Since seconds is incremented before the check, 0
			// never reaches it.
			StopCoroutine (cor_StartTime);
			GameController.SetIsGameStart (false);

			AudioManager.Instance.StopMainMusic ();
			AudioManager.Instance.StopEffectMusic ();

			UIResult.Instance.Show ();
		}
	}
	#endregion
}
