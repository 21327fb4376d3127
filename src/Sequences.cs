/*
 * Builds a DOTween sequence that moves a target up while rotating it, squashes it vertically, and
 * slides it in X throughout.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;
    void Start()
    {
        Sequence seq = DOTween.Sequence();
        seq.Append(target.DOMoveY(2, 1));
        seq.Join(target.DORotate(new Vector3(0, 135, 0), 1));//Join Same Time
        seq.Append(target.DOScaleY(0.2f, 1));
        // Duration is read after the first three tweens are added, so the X move starts at 0 and
        // lasts 2 seconds, the whole sequence.
        seq.Insert(0, target.DOMoveX(4, seq.Duration()).SetRelative());
        seq.SetLoops(4, LoopType.Yoyo);
    }
}
