/*
 * Drives the treadmill track visuals. SetLightMoveAnim starts edge lights looping over a period of
 * three beats of the current song. TrackFX resets the overlay, then fades it from 1 to 0 while
 * scaling it to 1.03. At step counts 500, 1000, 2000 and 3000, and at each later thousand, it also
 * swaps the track and line sprites and starts a coroutine that sweeps two sets of inner lights
 * three times. The sprite arrays are indexed directly: sp_TrackColors needs four entries,
 * sp_LineColors two and sp_LineInColors five. The inner-light images are reset both by TrackFX and
 * by each sweep pass.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class GameRunningMachineController : MonoBehaviour
{
	[SerializeField]
	CanvasGroup canvasGroup_TrackFX;

	[SerializeField]
	Image img_TrackColor1;
	[SerializeField]
	Image img_TrackColor2;
	[SerializeField]
	Sprite[] sp_TrackColors;

	[SerializeField]
	Image img_LeftLight;
	[SerializeField]
	Image img_RigthLight;
	[SerializeField]
	Vector3 v3_LeftStartPos;
	[SerializeField]
	Vector3 v3_RightStartPos;
	[SerializeField]
	Vector3 v3_LeftEndPos;
	[SerializeField]
	Vector3 v3_RightEndPos;
	[SerializeField]
	AnimationCurve leftAlphaCurve;
	[SerializeField]
	AnimationCurve rightAlphaCurve;
	[SerializeField]
	Sprite[] sp_LineColors;

	[SerializeField]
	Image img_LeftLightIn;
	[SerializeField]
	Image img_RigthLightIn;
	[SerializeField]
	Sprite[] sp_LineInColors;
	[SerializeField]
	Vector3 v3_LeftInStartPos;
	[SerializeField]
	Vector3 v3_RightInStartPos;
	[SerializeField]
	Vector3 v3_LeftInEndPos;
	[SerializeField]
	Vector3 v3_RightInEndPos;

	[SerializeField]
	Image img_LeftLightIn1;
	[SerializeField]
	Image img_RightLightIn1;

	[SerializeField]
	Transform tr_TrackMove;

	/// <summary>
	/// Number of sweep passes. Each pass waits 1.5 s in total.
	/// </summary>
	int lineTime = 3;
	

	public void SetLightMoveAnim()
	{
		FXLightAnim ();
	}

	public void TrackFX()
	{
		// Puts the overlay back at alpha 1 and scale 1 and kills its old tweens before the new
		// fade and scale are created.
		Reset ();
		SetTrackColor ();
		canvasGroup_TrackFX.DOFade (0, 0.3f).SetEase (Ease.Linear);
		canvasGroup_TrackFX.transform.DOScale (new Vector3(1.03f, 1.03f, 1.03f), 0.3f).SetEase (Ease.OutCubic);
	}

	/// <summary>
	/// With isTrackFX false the overlay is left alone. Both inner-light sets are always hidden with
	/// alpha 0 and moved back to their start positions.
	/// </summary>
	void Reset(bool isTrackFX = true)
	{
		if (isTrackFX)
		{
			canvasGroup_TrackFX.alpha  = 1;
			canvasGroup_TrackFX.transform.localScale = Vector3.one;
		}

		img_LeftLightIn.color = new Color (255, 255, 255, 0);
		img_RigthLightIn.color = new Color (255, 255, 255, 0);
		img_LeftLightIn.transform.localPosition = v3_LeftInStartPos;
		img_RigthLightIn.transform.localPosition = v3_RightInStartPos;

		img_LeftLightIn1.color = new Color (255, 255, 255, 0);
		img_RightLightIn1.color = new Color (255, 255, 255, 0);
		img_LeftLightIn1.transform.localPosition = v3_LeftInStartPos;
		img_RightLightIn1.transform.localPosition = v3_RightInStartPos;

		if (isTrackFX)
		{
			canvasGroup_TrackFX.DOKill ();
			canvasGroup_TrackFX.transform.DOKill ();
		}
	}

	void SetTrackColor()
	{
		// These are exact comparisons, so only the step that lands on the count changes the
		// colours. For example, 1000 selects type 1.
		if (MD_Net.GameTotalSteps == 500) 
		{
			SetTrackColor (0);
			return;
		}

		if (MD_Net.GameTotalSteps == 1000) 
		{
			SetTrackColor (1);
			return;
		}

		if (MD_Net.GameTotalSteps == 2000) 
		{
			SetTrackColor (2);
			return;
		}

		if (MD_Net.GameTotalSteps == 3000) 
		{
			SetTrackColor (3);
			return;
		}

		// Past 3000, each multiple of 1000 takes the random branch. For example, 4000 passes -1.
		if (MD_Net.GameTotalSteps > 3000 && MD_Net.GameTotalSteps % 1000 == 0) 
		{
			SetTrackColor (-1);
			return;
		}
	}

	/// <summary>
	/// Types 0 to 3 use the matching track and inner-line index. The edge-line sprite is index 0
	/// for types 0 and 1, and index 1 for types 2 and 3.
	/// </summary>
	void SetTrackColor(int type)
	{
		switch (type) 
		{
		case 0:
			img_TrackColor1.sprite = sp_TrackColors [0];
			img_TrackColor2.sprite = sp_TrackColors [0];

			img_LeftLight.sprite = sp_LineColors [0];
			img_RigthLight.sprite = sp_LineColors [0];

			img_LeftLightIn.sprite = sp_LineInColors [0];
			img_RigthLightIn.sprite = sp_LineInColors [0];

			img_LeftLightIn1.sprite = sp_LineInColors [0];
			img_RightLightIn1.sprite = sp_LineInColors [0];

			SetFXLight ();

			break;
		case 1:
			img_TrackColor1.sprite = sp_TrackColors [1];
			img_TrackColor2.sprite = sp_TrackColors [1];

			img_LeftLight.sprite = sp_LineColors [0];
			img_RigthLight.sprite = sp_LineColors [0];

			img_LeftLightIn.sprite = sp_LineInColors [1];
			img_RigthLightIn.sprite = sp_LineInColors [1];

			img_LeftLightIn1.sprite = sp_LineInColors [1];
			img_RightLightIn1.sprite = sp_LineInColors [1];

			SetFXLight ();

			break;
		case 2:
			img_TrackColor1.sprite = sp_TrackColors [2];
			img_TrackColor2.sprite = sp_TrackColors [2];

			img_LeftLight.sprite = sp_LineColors [1];
			img_RigthLight.sprite = sp_LineColors [1];
			
			img_LeftLightIn.sprite = sp_LineInColors [2];
			img_RigthLightIn.sprite = sp_LineInColors [2];

			img_LeftLightIn1.sprite = sp_LineInColors [2];
			img_RightLightIn1.sprite = sp_LineInColors [2];

			SetFXLight ();

			break;
		case 3:
			img_TrackColor1.sprite = sp_TrackColors [3];
			img_TrackColor2.sprite = sp_TrackColors [3];

			img_LeftLight.sprite = sp_LineColors [1];
			img_RigthLight.sprite = sp_LineColors [1];

			img_LeftLightIn.sprite = sp_LineInColors [3];
			img_RigthLightIn.sprite = sp_LineInColors [3];

			img_LeftLightIn1.sprite = sp_LineInColors [3];
			img_RightLightIn1.sprite = sp_LineInColors [3];

			SetFXLight ();

			break;
		default:
			// The integer Random.Range excludes its upper bound, so the indices here range over 0
			// to 3, 0 to 1 and 0 to 4.
			int nTrackColor = Random.Range (0, 4);

			img_TrackColor1.sprite = sp_TrackColors [nTrackColor];
			img_TrackColor2.sprite = sp_TrackColors [nTrackColor];

			int nLightColor = Random.Range (0, 2);

			img_LeftLight.sprite = sp_LineColors [nLightColor];
			img_RigthLight.sprite = sp_LineColors [nLightColor];
			
			int nLightInColor = Random.Range (0, 5);

			img_LeftLightIn.sprite = sp_LineInColors [nLightInColor];
			img_RigthLightIn.sprite = sp_LineInColors [nLightInColor];

			img_LeftLightIn1.sprite = sp_LineInColors [nLightInColor];
			img_RightLightIn1.sprite = sp_LineInColors [nLightInColor];

			SetFXLight ();

			break;
		}
	}

	void SetFXLight()
	{
		StartCoroutine (ISetFXLight ());
	}

	/// <summary>
	/// One pass runs as follows: wait 1 s, reset and start the 1.2 s sweep, then wait 0.5 s and
	/// start the 1 s second sweep. The next pass's reset lands 1 s after the second sweep starts,
	/// just as that sweep ends.
	/// </summary>
	System.Collections.IEnumerator ISetFXLight()
	{
		for (int i = 0; i < lineTime; i++) 
		{
			yield return new WaitForSeconds (1.0f);

			// The sweep resets the inner lights only; the step overlay keeps its own fade.
			Reset (false);
			FXLightInAnim ();
			
			yield return new WaitForSeconds (0.5f);

			FXLightIn1Anim ();
		}
	}

	void FXLightAnim()
	{
		ResetFXLightAnim ();
		//播放动画的时间
		float float_MachineSpeed = (60.0f / MD.musicDownladListData [MD.musicIndex].bpm) * 3;

		// ResetFXLightAnim runs first, so each Restart loop begins from the start positions at
		// alpha 0.
		img_LeftLight.transform.DOLocalMove (v3_LeftEndPos, float_MachineSpeed).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart);
		img_RigthLight.transform.DOLocalMove (v3_RightEndPos, float_MachineSpeed).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart);
		// The curve shapes the alpha over each loop, not only the end value of 1.
		img_LeftLight.DOFade (1, float_MachineSpeed).SetEase (leftAlphaCurve).SetLoops (-1, LoopType.Restart);
		img_RigthLight.DOFade (1, float_MachineSpeed).SetEase (rightAlphaCurve).SetLoops (-1, LoopType.Restart);
	}

	void ResetFXLightAnim()
	{
		img_LeftLight.color = new Color (255, 255, 255, 0);
		img_RigthLight.color = new Color (255, 255, 255, 0);
		img_LeftLight.transform.localPosition = v3_LeftStartPos;
		img_RigthLight.transform.localPosition = v3_RightStartPos;
	}

	void FXLightInAnim()
	{
		// This set moves over 1.2 s. The second set starts 0.5 s later and lasts 1 s, so it
		// finishes 0.3 s after this one.
		img_LeftLightIn.transform.DOLocalMove (v3_LeftInEndPos, 1.2f).SetEase (Ease.Linear);
		img_RigthLightIn.transform.DOLocalMove (v3_RightInEndPos, 1.2f).SetEase (Ease.Linear);
		img_LeftLightIn.DOFade (1, 1.2f).SetEase (leftAlphaCurve);
		img_RigthLightIn.DOFade (1, 1.2f).SetEase (rightAlphaCurve);
	}

	void FXLightIn1Anim()
	{
		img_LeftLightIn1.transform.DOLocalMove (v3_LeftInEndPos, 1f).SetEase (Ease.Linear);
		img_RightLightIn1.transform.DOLocalMove (v3_RightInEndPos, 1f).SetEase (Ease.Linear);
		img_LeftLightIn1.DOFade (1, 1f).SetEase (leftAlphaCurve);
		img_RightLightIn1.DOFade (1, 1f).SetEase (rightAlphaCurve);
	}
}
