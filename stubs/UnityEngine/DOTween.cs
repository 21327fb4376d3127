// Stand-in for DOTween: tweens advanced each frame in scaled time, start values taken when a tween starts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, InOutBack, OutCubic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public class Tween
    {
        internal object target;
        internal float duration, position;
        internal int loops = 1, completed;
        internal LoopType loopType;
        internal Ease ease;
        internal AnimationCurve curve;
        internal bool relative, killed;
        internal TweenCallback onComplete;

        internal virtual void Goto(float time) { }

        internal float Eased(float t)
        {
            if (curve != null) return curve.Evaluate(t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    return t < 0.5f ? 2 * t * t * ((s + 1) * 2 * t - s) : 1 + 2 * (t - 1) * (t - 1) * ((s + 1) * 2 * (t - 1) + s);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        float Played(float time) => loopType == LoopType.Yoyo && completed % 2 == 1 ? duration - time : time;

        internal void Update(float deltaTime)
        {
            if (target is UnityEngine.Object o && !o) { killed = true; return; }
            position += deltaTime;
            while (position >= duration)
            {
                Goto(Played(duration));
                completed++;
                position -= duration;
                if (completed == loops || duration <= 0)
                {
                    killed = true;
                    onComplete?.Invoke();
                    return;
                }
            }
            Goto(Played(position));
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;
        bool started;

        internal override void Goto(float time)
        {
            if (!started) { started = true; startup(); }
            apply(Eased(duration <= 0 ? 1 : time / duration));
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAt;

        internal Sequence Add(float at, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add((at, t));
            duration = Math.Max(duration, at + t.duration);
            return this;
        }

        public Sequence Append(Tween t) => Add(lastAt = duration, t);
        public Sequence Join(Tween t) => Add(lastAt, t);
        public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t);

        internal override void Goto(float time)
        {
            // Nested tweens are driven straight to their times, so their OnComplete callbacks
            // never fire and the sequence's own ease is not applied. DOTween fires nested
            // callbacks and eases the whole sequence.
            foreach ((float at, Tween t) in items.Where(i => time >= i.at)) t.Goto(Math.Min(time - at, t.duration));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Every option is ignored, whereas DOTween's Init applies these settings.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence { ease = Ease.Linear };
            tweens.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => Make(null, () => getter(), v => setter(v), endValue, duration, Vector3.Lerp, (a, b) => a + b);

        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            T from = default(T), to = end;
            Tweener t = new Tweener { target = target, duration = duration };
            t.startup = () => { from = get(); if (t.relative) to = add(from, end); };
            t.apply = k => set(lerp(from, to, k));
            tweens.Add(t);
            return t;
        }

        internal static Tweener Make(object target, Func<float> get, Action<float> set, float end, float duration)
            => Make(target, get, set, end, duration, (a, b, k) => a + (b - a) * k, (a, b) => a + b);

        /// <summary>Called once a frame by the stand-in's player loop.</summary>
        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToList()) if (!t.killed) t.Update(deltaTime);
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, Vector3 end, float duration)
            => DOTween.Make(t, () => t.localPosition, v => t.localPosition = v, end, duration, Vector3.Lerp, (a, b) => a + b);

        static Tweener MoveAxis(Transform t, int axis, float end, float duration)
            => DOTween.Make(t, () => Axis(t.localPosition, axis), v => t.localPosition = Axis(t.localPosition, axis, v), end, duration);

        static Vector3 Axis(Vector3 v, int axis, float value) { if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value; return v; }
        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        /// <summary>
        /// These move localPosition and ignore snapping, whereas DOTween's DOMove and DOMoveX tween
        /// the world position and can snap to whole values.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Move(t, endValue, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Move(t, endValue, duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) => MoveAxis(t, 0, endValue, duration);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) => MoveAxis(t, 1, endValue, duration);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => MoveAxis(t, 0, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => MoveAxis(t, 1, endValue, duration);

        // Fast takes the shortest way round on each axis; FastBeyond360 goes the whole way to the given angles.
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => DOTween.Make(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, (a, b, k) => Vector3.Lerp(a, mode == RotateMode.Fast ? a + Shortest(b - a) : b, k), (a, b) => a + b);
        /// <summary>
        /// This tweens world eulerAngles through DORotate, whereas DOTween's DOLocalRotate tweens
        /// the local rotation.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => t.DORotate(endValue, duration, mode);

        static Vector3 Shortest(Vector3 d) => new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
        static float Shortest(float d) { d %= 360; return d > 180 ? d - 360 : d < -180 ? d + 360 : d; }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => DOTween.Make(t, () => t.localScale, v => t.localScale = v, endValue, duration, Vector3.Lerp, (a, b) => a + b);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
            => DOTween.Make(t, () => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), endValue, duration);

        public static Tweener DOFade(this CanvasGroup c, float endValue, float duration) => DOTween.Make(c, () => c.alpha, v => c.alpha = v, endValue, duration);
        public static Tweener DOFade(this Graphic g, float endValue, float duration)
            => DOTween.Make(g, () => g.color.a, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v), endValue, duration);

        public static int DOKill(this Component target, bool complete = false)
        {
            // complete is ignored, so killed tweens stop where they are; DOTween first jumps them
            // to their end values when complete is true.
            List<Tween> found = DOTween.tweens.Where(t => ReferenceEquals(t.target, target)).ToList();
            found.ForEach(t => t.killed = true);
            return found.Count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween { t.curve = curve; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Restart(this Tween t)
        {
            t.position = 0;
            t.completed = 0;
            t.killed = false;
            t.Goto(0);
            if (!DOTween.tweens.Contains(t)) DOTween.tweens.Add(t);
        }

        /// <summary>
        /// Returns the length of a single cycle, whereas DOTween's Duration counts all loops by
        /// default.
        /// </summary>
        public static float Duration(this Tween t) => t.duration;
    }
}
