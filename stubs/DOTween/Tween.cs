// Stand-in for DOTween's tweens: Tween/Tweener with delay, ease, loops, relative/from, speed-based duration and
// callbacks, advanced for real by the host's frames through a hidden "[DOTween]" updater MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        /// <summary>
        /// DOTween's own Ease enum also has Flash, InFlash, OutFlash and InOutFlash (plus internal
        /// values); this stub has none of them, so code that uses them does not compile against it.
        /// </summary>
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late, Fixed, Manual }

    public abstract class Tween
    {
        internal object id;
        /// <summary>The object tweened, if any: the tween is killed once it is destroyed.</summary>
        internal object target;
        internal TweenCallback onStart, onUpdate, onComplete;
        internal float duration, delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal UpdateType updateType;
        internal bool unscaled, autoKill = true, relative, speedBased, recyclable;
        internal bool playing = true, started, complete, killed;
        internal float delayElapsed, elapsed;

        internal abstract void Startup();
        internal abstract void Apply(int loop, float t);

        internal void Advance(float dt)
        {
            if (killed || !playing || complete) return;
            if (target is UnityEngine.Object o && o == null) { Kill(); return; }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            elapsed += dt;
            int loop;
            float local;
            const float epsilon = 1e-5f;
            if (duration <= 0f) { loop = Math.Max(loops, 1) - 1; local = 1f; complete = loops >= 0; }
            else
            {
                loop = (int)(elapsed / duration);
                if (loops >= 0 && elapsed >= duration * Math.Max(loops, 1) - epsilon) { complete = true; loop = Math.Max(loops, 1) - 1; local = 1f; }
                else local = (elapsed - loop * duration) / duration;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) local = 1f - local;
            Apply(loopType == LoopType.Incremental ? loop : 0, Easing.Evaluate(ease, local));
            onUpdate?.Invoke();
            if (complete)
            {
                onComplete?.Invoke();
                if (autoKill) Kill();
            }
        }

        internal void Restart()
        {
            if (killed) return;
            if (started) Apply(0, 0f);
            elapsed = 0f; delayElapsed = 0f; complete = false; playing = true;
            DOTween.Track(this);
        }

        internal void Kill()
        {
            if (killed) return;
            killed = true;
        }
    }

    public abstract class Tweener : Tween { }

    /// <summary>A tweener of one value type: start and end values, with the interpolation the type needs.</summary>
    internal sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        readonly Func<T, T, float> distance;
        internal T startValue, endValue;
        internal Func<T, T> snap;
        /// <summary>Replaces the lerp (start, end, time) for tweens that do not go from start to end (punch).</summary>
        internal Func<T, T, float, T> wave;
        internal bool from;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, float> distance)
        {
            this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration;
            this.lerp = lerp; this.add = add; this.distance = distance;
        }

        internal override void Startup()
        {
            if (from) return;
            startValue = getter();
            if (relative && wave == null) endValue = add(startValue, endValue);
            if (speedBased && duration > 0f) duration = distance(startValue, endValue) / duration;
        }

        /// <summary>From: plays from the end value (added to the current one if relative) back to the current value.</summary>
        internal void MakeFrom(bool isRelative)
        {
            var now = getter();
            startValue = isRelative ? add(now, endValue) : endValue;
            endValue = now;
            from = true;
            if (speedBased && duration > 0f) duration = distance(startValue, endValue) / duration;
            setter(Snap(startValue));
        }

        T Snap(T value) { return snap == null ? value : snap(value); }
        internal override void Apply(int loop, float t) { setter(Snap((wave ?? lerp)(startValue, endValue, loop + t))); }
    }

    public static partial class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent updater;

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Track(new TweenerCore<int>(getter, setter, endValue, duration,
                (a, b, t) => (int)Math.Round(a + (b - a) * t), (a, b) => a + b, (a, b) => Math.Abs(b - a)));
        }

        internal static TweenerCore<float> ToFloat(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Track(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Math.Abs(b - a)));
        }
        internal static TweenerCore<Vector3> ToVector3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Track(new TweenerCore<Vector3>(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b, Vector3.Distance));
        }
        internal static TweenerCore<Vector2> ToVector2(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Track(new TweenerCore<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, Vector2.Distance));
        }
        internal static TweenerCore<Color> ToColor(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Track(new TweenerCore<Color>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => a + b, (a, b) => Math.Max(Math.Max(Math.Abs(b.r - a.r), Math.Abs(b.g - a.g)), Math.Max(Math.Abs(b.b - a.b), Math.Abs(b.a - a.a)))));
        }

        /// <summary>A tween that only waits (unscaled time), then calls back: for stand-ins that time things.</summary>
        internal static Tween Timer(float seconds, TweenCallback onComplete)
        {
            float t = 0f;
            var tween = ToFloat(() => t, x => t = x, 1f, seconds);
            tween.unscaled = true;
            tween.onComplete = onComplete;
            return tween;
        }

        internal static T Track<T>(T tween) where T : Tween
        {
            if (updater == null)
            {
                // Made lazily; made again (dropping the old world's tweens) once EngineHost.Reset destroyed it.
                if (!ReferenceEquals(updater, null)) tweens.Clear();
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenComponent>();
            }
            if (!tweens.Contains(tween)) tweens.Add(tween);
            return tween;
        }

        internal static void Step(bool late)
        {
            foreach (var tween in tweens.ToList())
            {
                bool isLate = tween.updateType == UpdateType.Late;
                // Fixed tweens are stepped here in Update with Time.deltaTime, alongside Normal
                // ones, whereas DOTween advances them in FixedUpdate with the fixed time step.
                if (tween.updateType == UpdateType.Manual || isLate != late) continue;
                try { tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e) { Debug.LogException(e); tween.Kill(); }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    /// <summary>The hidden updater: advances every tween each frame (Late ones in LateUpdate).</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Step(false); }
        void LateUpdate() { DOTween.Step(true); }
    }

    static class Easing
    {
        const float Pi = (float)Math.PI;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Pi / 2f);
                case Ease.OutSine: return (float)Math.Sin(t * Pi / 2f);
                case Ease.InOutSine: return -((float)Math.Cos(Pi * t) - 1f) / 2f;
                case Ease.InQuad: return Pow(t, 2);
                case Ease.OutQuad: return Out(Ease.InQuad, t);
                case Ease.InOutQuad: return InOut(Ease.InQuad, t);
                case Ease.InCubic: return Pow(t, 3);
                case Ease.OutCubic: return Out(Ease.InCubic, t);
                case Ease.InOutCubic: return InOut(Ease.InCubic, t);
                case Ease.InQuart: return Pow(t, 4);
                case Ease.OutQuart: return Out(Ease.InQuart, t);
                case Ease.InOutQuart: return InOut(Ease.InQuart, t);
                case Ease.InQuint: return Pow(t, 5);
                case Ease.OutQuint: return Out(Ease.InQuint, t);
                case Ease.InOutQuint: return InOut(Ease.InQuint, t);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return Out(Ease.InExpo, t);
                case Ease.InOutExpo: return InOut(Ease.InExpo, t);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return Out(Ease.InCirc, t);
                case Ease.InOutCirc: return InOut(Ease.InCirc, t);
                // This is one fixed elastic curve with no amplitude or period input, whereas
                // DOTween's elastic eases take both, with defaults from
                // DOTween.defaultEaseOvershootOrAmplitude and DOTween.defaultEasePeriod.
                case Ease.InElastic: return t <= 0f || t >= 1f ? t : -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * 2 * Pi / 3));
                case Ease.OutElastic: return Out(Ease.InElastic, t);
                case Ease.InOutElastic: return InOut(Ease.InElastic, t);
                // The overshoot is fixed at 1.70158, which in DOTween is only the default and can
                // be set per tween.
                case Ease.InBack: return 2.70158f * t * t * t - 1.70158f * t * t;
                case Ease.OutBack: return Out(Ease.InBack, t);
                case Ease.InOutBack: return InOut(Ease.InBack, t);
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return InOut(Ease.InBounce, t);
                default: return Out(Ease.InQuad, t); // Unset: DOTween's default ease, OutQuad
            }
        }

        static float Pow(float t, int n) { return (float)Math.Pow(t, n); }
        static float Out(Ease inEase, float t) { return 1f - Evaluate(inEase, 1f - t); }
        static float InOut(Ease inEase, float t) { return t < 0.5f ? Evaluate(inEase, t * 2f) / 2f : 1f - Evaluate(inEase, (1f - t) * 2f) / 2f; }
        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }
    }
}
