// Stand-in for DOTween: tweens driven by the engine stand-in's frame loop. Values move linearly
// whatever the ease and end exactly at the target; OnComplete fires when a tween finishes,
// OnKill whenever it ends, finished or killed. Only the shortcuts the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce }

    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool started, killed;
        internal TweenCallback onComplete, onKill;

        internal abstract void Begin();
        internal abstract void Apply(float position);

        public void Kill(bool complete = false) { TweenRunner.Kill(this, complete); }

        internal void ApplyEnd()
        {
            if (loopType == LoopType.Restart || loops < 0) Apply(1);
            else if (loopType == LoopType.Yoyo) Apply(loops % 2 == 0 ? 0 : 1);
            else Apply(loops);
        }
    }

    public class Tweener : Tween
    {
        internal Action<float> apply;
        internal Action begin;
        internal override void Begin() { begin(); }
        internal override void Apply(float position) { apply(position); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    internal static class TweenRunner
    {
        internal static List<Tween> tweens = new List<Tween>();

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && o == null) { Kill(t, false); continue; }
                if (!t.started) { t.started = true; Guard(t.Begin); }
                t.elapsed += dt;
                float p = t.duration <= 0 ? float.MaxValue : t.elapsed / t.duration;
                if (t.loops < 0) { Guard(() => t.Apply(Position(t, p))); continue; }
                if (p >= t.loops - 1e-4f) Kill(t, true);
                else Guard(() => t.Apply(Position(t, p)));
            }
            tweens.RemoveAll(t => t.killed);
        }

        // Position in loops: Restart and Yoyo give 0..1 within the loop, Incremental the total.
        static float Position(Tween t, float p)
        {
            int k = (int)Math.Floor(p);
            float f = p - k;
            if (t.loopType == LoopType.Incremental) return p;
            if (t.loopType == LoopType.Yoyo && k % 2 == 1) return 1 - f;
            return f;
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception ex) { Debug.Log(ex.GetType().Name + ": " + ex.Message); }
        }

        internal static void Kill(Tween t, bool complete)
        {
            if (t.killed) return;
            t.killed = true;
            if (complete)
            {
                if (!t.started) { t.started = true; Guard(t.Begin); }
                Guard(t.ApplyEnd);
                if (t.onComplete != null) Guard(() => t.onComplete());
            }
            if (t.onKill != null) Guard(() => t.onKill());
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (!t.killed && ReferenceEquals(t.target, target)) { Kill(t, complete); n++; }
            return n;
        }

        internal static Tweener Add<T>(object target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp)
        {
            T start = default(T);
            Tweener tw = new Tweener { target = target, duration = duration };
            tw.begin = () => start = get();
            tw.apply = p => set(p == 1 ? end : p == 0 ? start : lerp(start, end, p));
            tweens.Add(tw);
            return tw;
        }
    }

    public static class ShortcutExtensions
    {
        static float L(float a, float b, float t) { return a + (b - a) * t; }
        static Vector3 LV(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        static Color LC(Color a, Color b, float t) { return new Color(L(a.r, b.r, t), L(a.g, b.g, t), L(a.b, b.b, t), L(a.a, b.a, t)); }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.position, v => t.position = v, end, LV);
        }
        public static Tweener DOMoveX(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.position.x, v => t.position = new Vector3(v, t.position.y, t.position.z), end, L);
        }
        public static Tweener DOMoveY(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), end, L);
        }
        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.localScale, v => t.localScale = v, end, LV);
        }
        public static Tweener DOScale(this Transform t, float end, float duration) { return t.DOScale(new Vector3(end, end, end), duration); }
        public static Tweener DOScaleX(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.localScale.x, v => t.localScale = new Vector3(v, t.localScale.y, t.localScale.z), end, L);
        }
        public static Tweener DOScaleY(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.localScale.y, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z), end, L);
        }
        public static Tweener DOScaleZ(this Transform t, float end, float duration)
        {
            return TweenRunner.Add(t, duration, () => t.localScale.z, v => t.localScale = new Vector3(t.localScale.x, t.localScale.y, v), end, L);
        }
        public static Tweener DORotate(this Transform t, Vector3 endEuler, float duration)
        {
            // The stub lerps Euler angles straight from the current to the target values, so going
            // from 350 to 10 degrees turns back through 340 degrees. DOTween's default
            // RotateMode.Fast takes the shorter 20-degree way.
            return TweenRunner.Add(t, duration, () => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), endEuler, LV);
        }
        public static Tweener DOFade(this Graphic g, float end, float duration)
        {
            return TweenRunner.Add(g, duration, () => g.color.a, v => { Color c = g.color; c.a = v; g.color = c; }, end, L);
        }
        public static Tweener DOColor(this Graphic g, Color end, float duration)
        {
            return TweenRunner.Add(g, duration, () => g.color, v => g.color = v, end, LC);
        }
        public static Tweener DOText(this Text text, string end, float duration)
        {
            return TweenRunner.Add(text, duration, () => 0f, v => text.text = end.Substring(0, Math.Max(0, Math.Min(end.Length, (int)(v * end.Length)))), 1f, L);
        }
        public static int DOKill(this Component target, bool complete = false)
        {
            return target == null ? 0 : TweenRunner.KillTarget(target, complete);
        }
    }
}
