/*
 * Animates a left and a right footprint on a UI canvas and plays particle effects at step
 * milestones. Left and Right each cancel the running tweens on their foot. They then pop the foot
 * in at a randomized start position, scaling it from 1.3 to 1 along a curve, and on completion
 * rotate it and slide it down 270 units over one beat before fading it out. Both sides share
 * float_YMoveDuration, which is recomputed from the current song's bpm in MD on every step. The FX
 * helpers read the step count in MD_Net: each multiple of 100 recomputes calories and uploads data
 * for a user with a vipId, and counts just past 500, 1000, 2000 and each later thousand play that
 * foot's particles.
 */
using UnityEngine;
using DG.Tweening;

public class GameFootController : MonoBehaviour 
{
	
	[SerializeField]
	CanvasGroup canvasGroup_LeftFoot;
	[SerializeField]
	CanvasGroup canvasGroup_RightFoot;

	[SerializeField]
	AnimationCurve leftScaleCurve;
	[SerializeField]
	AnimationCurve rightScaleCurve;

	float float_FadeDuration = 0.15f;
	float float_DisappearDuration = 0.3f;

	/// <summary>
	/// Overwritten on every step with one beat's length, 60 / bpm; for example, 120 bpm gives 0.5 s
	/// for the tilt and the slide.
	/// </summary>
	float float_YMoveDuration = 0.5f;
	[SerializeField]
	Transform tr_LeftFX;
	[SerializeField]
	Transform tr_RightFX;

	float float_YDistance = 270.0f;

	/// <summary>
	/// Added to each axis of a random point in the unit circle, so each offset lies between 9 and
	/// 11 units. The x and y come from separate samples.
	/// </summary>
	float float_Params = 10.0f;
	[SerializeField]
	Vector3 v3_LeftFootStartPos;
	[SerializeField]
	Vector3 v3_RightFootStartPos;

	[SerializeField]
	ParticleSystem[] fx_LeftFoot;
	[SerializeField]
	ParticleSystem[] fx_RightFoot;

	/// <summary>
	/// Width of the milestone window: effects play for the milestone count through milestone + 10,
	/// which is 11 steps.
	/// </summary>
	int int_StepsParams = 10;
	/// <summary>
	/// Used in the calorie estimate; for example, 1000 steps gives 43.
	/// </summary>
	float float_CaloriesPerStep = 0.043f;


	#region return unity function .
	/// <summary>
	/// Both feet stay invisible until the first step starts a pop-in.
	/// </summary>
	void Start()
	{
		canvasGroup_LeftFoot.alpha   = 0;
		canvasGroup_RightFoot.alpha  = 0;
	}
	#endregion


	#region controll left foot's func .
	/// <summary>
	/// Reset runs before the effect check, so the previous step's animation is already cancelled
	/// when particles start.
	/// </summary>
	public void Left()
	{
		ResetLeft ();

		ShowLeftFX ();
	}

	//hide left foot func .
	public void HideLeft()
	{
		// The fade is skipped when the foot is already invisible.
		if (canvasGroup_LeftFoot.alpha != 0) 
		{
			canvasGroup_LeftFoot.DOFade (0, float_DisappearDuration).SetEase (DG.Tweening.Ease.Linear);
		}
	}
	//hide right foot func .
	public void HideRight()
	{
		if (canvasGroup_RightFoot.alpha != 0) 
		{
			canvasGroup_RightFoot.DOFade (0, float_DisappearDuration).SetEase (DG.Tweening.Ease.Linear);
		}
	}

	void FXLeft()
	{
		for (int i = 0; i < fx_LeftFoot.Length; i++) 
		{
			fx_LeftFoot [i].Play ();
		}
	}
	//reset left foot's value .
	void ResetLeft()
	{
		//播放动画的时间
		float_YMoveDuration = 60.0f / MD.musicDownladListData [MD.musicIndex].bpm;


		// Killing the previous step's tweens also keeps their OnComplete (DoLeftAnim or HideLeft)
		// from firing against the new pop-in.
		canvasGroup_LeftFoot.DOKill ();
		canvasGroup_LeftFoot.transform.DOKill ();
		tr_LeftFX.DOKill ();

		canvasGroup_LeftFoot.alpha      = 0;

		// The 15 degree x tilt is flattened to zero by DoLeftAnim over one beat, while the z tilt
		// stays at -10.
		canvasGroup_LeftFoot.transform.localRotation = Quaternion.Euler(new Vector3(15.0f, 0, -10.0f));
		canvasGroup_LeftFoot.transform.localPosition = v3_LeftFootStartPos + new Vector3 (Random.insideUnitCircle.x + float_Params, Random.insideUnitCircle.y + float_Params, 0);

		// The effect anchor gets its own random offset, so it does not sit exactly under the foot.
		tr_LeftFX.localPosition = v3_LeftFootStartPos + new Vector3 (Random.insideUnitCircle.x + float_Params, Random.insideUnitCircle.y + float_Params, 0);

		canvasGroup_LeftFoot.transform.localScale    = new Vector3 (1.3f, 1.3f, 1.3f);

		canvasGroup_LeftFoot.DOFade (1, float_FadeDuration).SetEase (DG.Tweening.Ease.Linear);
		// The 0.15 s fade-in finishes inside this 0.3 s scale, after which the beat-long motion
		// begins.
		canvasGroup_LeftFoot.transform.DOScale (Vector3.one, 0.3f).SetEase (leftScaleCurve).OnComplete (DoLeftAnim);
	}

	void DoLeftAnim()
	{
		canvasGroup_LeftFoot.transform.DORotate (new Vector3 (0, 0, -10.0f), float_YMoveDuration, RotateMode.Fast).SetEase (DG.Tweening.Ease.Linear);

		// The target uses the foot's y, not the anchor's, so both end at the same height even
		// though they start at different random heights.
		tr_LeftFX.DOLocalMoveY (canvasGroup_LeftFoot.transform.localPosition.y - float_YDistance, float_YMoveDuration).SetEase (DG.Tweening.Ease.Linear);

		canvasGroup_LeftFoot.transform.DOLocalMoveY (canvasGroup_LeftFoot.transform.localPosition.y - float_YDistance, float_YMoveDuration).SetEase (DG.Tweening.Ease.Linear).OnComplete (HideLeft);
	}
	#endregion


	#region controll right foot's func .
	/// <summary>
	/// Mirrors Left for the right foot, with the z tilt set to +10 instead of -10.
	/// </summary>
	public void Right()
	{
		ResetRight ();

		ShowRightFX ();
	}

	void FXRight()
	{
		for (int i = 0; i < fx_RightFoot.Length; i++) 
		{
			fx_RightFoot [i].Play ();
		}
	}

	void ResetRight()
	{
		//播放动画的时间
		float_YMoveDuration = 60.0f / MD.musicDownladListData [MD.musicIndex].bpm;


		canvasGroup_RightFoot.DOKill ();
		canvasGroup_RightFoot.transform.DOKill ();
		tr_RightFX.DOKill ();

		canvasGroup_RightFoot.alpha      = 0;

		canvasGroup_RightFoot.transform.localRotation = Quaternion.Euler(new Vector3(15.0f, 0, 10.0f));
		canvasGroup_RightFoot.transform.localPosition = v3_RightFootStartPos + new Vector3 (Random.insideUnitCircle.x + float_Params, Random.insideUnitCircle.y + float_Params, 0);

		tr_RightFX.localPosition = v3_RightFootStartPos + new Vector3 (Random.insideUnitCircle.x + float_Params, Random.insideUnitCircle.y + float_Params, 0);

		canvasGroup_RightFoot.transform.localScale    = new Vector3 (1.3f, 1.3f, 1.3f);

		canvasGroup_RightFoot.DOFade (1, float_FadeDuration).SetEase (DG.Tweening.Ease.Linear);
		canvasGroup_RightFoot.transform.DOScale (Vector3.one, 0.3f).SetEase (rightScaleCurve).OnComplete (DoRightAnim);
	}

	void DoRightAnim()
	{
		canvasGroup_RightFoot.transform.DORotate (new Vector3 (0, 0, 10), float_YMoveDuration, RotateMode.Fast).SetEase (DG.Tweening.Ease.Linear);

		tr_RightFX.DOLocalMoveY (canvasGroup_RightFoot.transform.localPosition.y - float_YDistance, float_YMoveDuration).SetEase (DG.Tweening.Ease.Linear);

		canvasGroup_RightFoot.transform.DOLocalMoveY (canvasGroup_RightFoot.transform.localPosition.y - float_YDistance, float_YMoveDuration).SetEase (DG.Tweening.Ease.Linear).OnComplete (HideRight);
	}
	#endregion


	#region foot Fx func .
	void ShowLeftFX()
	{
		// This fires only on exact multiples of 100, and 0 is excluded. For example, 300 steps
		// sets BurnCalories to 12.9.
		if (MD_Net.GameTotalSteps % 100 == 0 && MD_Net.GameTotalSteps > 0) 
		{
			MD_Net.BurnCalories = MD_Net.GameTotalSteps * float_CaloriesPerStep;

			if (MD.userInfo != null && MD.userInfo.vipId != null) 
			{
				// The third argument is a fixed 100, matching one call per hundred steps.
				DataCenter.UploadGameData_Request (MD.userInfo.id, MD_Net.Duration, 100, MD_Net.BurnCalories);
			}
		}

		// Each milestone check returns after playing, so at most one effect call happens per step.
		if (MD_Net.GameTotalSteps >= 500 && MD_Net.GameTotalSteps <= 500 + int_StepsParams) 
		{
			FXLeft ();
			return;
		}
		if (MD_Net.GameTotalSteps >= 1000 && MD_Net.GameTotalSteps <= 1000 + int_StepsParams) 
		{
			FXLeft ();
			return;
		}
		if (MD_Net.GameTotalSteps >= 2000 && MD_Net.GameTotalSteps <= 2000 +int_StepsParams) 
		{
			FXLeft ();
			return;
		}
		// This covers every later thousand. For example, 3005 has remainder 5 and plays, while
		// 3011 has remainder 11 and does not.
		if (MD_Net.GameTotalSteps > 2000 && MD_Net.GameTotalSteps % 1000 <= int_StepsParams) 
		{
			FXLeft ();
			return;
		}
	}

	/// <summary>
	/// This repeats the left-side logic. Whichever foot's step lands on a hundred performs the
	/// calorie update and upload.
	/// </summary>
	void ShowRightFX()
	{
		if (MD_Net.GameTotalSteps % 100 == 0 && MD_Net.GameTotalSteps > 0) 
		{
			MD_Net.BurnCalories = MD_Net.GameTotalSteps * float_CaloriesPerStep;

			if (MD.userInfo != null && MD.userInfo.vipId != null) 
			{
				DataCenter.UploadGameData_Request (MD.userInfo.id, MD_Net.Duration, 100, MD_Net.BurnCalories);
			}
		}

		if (MD_Net.GameTotalSteps >= 500 && MD_Net.GameTotalSteps <= 500 + int_StepsParams) 
		{
			FXRight ();
			return;
		}
		if (MD_Net.GameTotalSteps >= 1000 && MD_Net.GameTotalSteps <= 1000 + int_StepsParams) 
		{
			FXRight ();
			return;
		}
		if (MD_Net.GameTotalSteps >= 2000 && MD_Net.GameTotalSteps <= 2000 +int_StepsParams) 
		{
			FXRight ();
			return;
		}
		if (MD_Net.GameTotalSteps > 2000 && MD_Net.GameTotalSteps % 1000 <= int_StepsParams) 
		{
			FXRight ();
			return;
		}
	}
	#endregion
}
