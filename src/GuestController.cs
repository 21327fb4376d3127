/*
 * For a missing user or one without a vipId, waits 300 seconds after Start, then pauses the music
 * and shows the result screen.
 */
using UnityEngine;
using System.Collections;

public class GuestController : MonoBehaviour {

	float float_GuestTime = 300.0f;

	void Start()
	{
		if (MD.userInfo == null || MD.userInfo.vipId == null) 
		{
			StartCoroutine ("IGuestCountDown");
		}
	}

	IEnumerator IGuestCountDown()
	{
		yield return new WaitForSeconds (float_GuestTime);

		AudioManager.Instance.PauseMainMusic ();
		AudioManager.Instance.PauseEffectMusic ();

		UIResult.Instance.Show ();
	}
}
