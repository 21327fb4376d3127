/*
 * Shows the step count with a pop each time it updates, and spins three background images forever.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameScoreControlelr : MonoBehaviour 
{

	[SerializeField]
	Text txt_Score;
	[SerializeField]
	Transform tr_ImgStep1;
	[SerializeField]
	Transform tr_ImgStep2;
	[SerializeField]
	Transform tr_ImgStep3;

	
	public void GameScoreBgAnim()
	{
		// The rotations take 10, 15 and 20 s per turn. FastBeyond360 makes 360 degrees a full turn
		// rather than no rotation.
		tr_ImgStep1.DOLocalRotate (new Vector3 (0f, 0f, 360f), 10f, RotateMode.FastBeyond360).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart);
		tr_ImgStep2.DOLocalRotate (new Vector3 (0f, 0f, 360f), 15f, RotateMode.FastBeyond360).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart);
		tr_ImgStep3.DOLocalRotate (new Vector3 (0f, 0f, 360f), 20f, RotateMode.FastBeyond360).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart);
	}
	public void UpdateUI()
	{
		// Killing the old tween lets rapid steps restart the pop from 1.5 each time.
		txt_Score.transform.DOKill ();
		txt_Score.text = MD_Net.GameTotalSteps.ToString ();
		txt_Score.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		txt_Score.transform.DOScale (Vector3.one, 0.3f).SetEase (Ease.InOutBack);
	}
}
