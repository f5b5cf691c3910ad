// Stand-in for DOTween's settings, control and shortcut extensions the game calls (SetEase, SetLoops, From,
// OnComplete, Play, DOLocalMove, DOPunchScale, DOAnchorPos, DOColor...): each shortcut makes a real tween.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>loops -1 plays forever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(loops, 1); t.loopType = loopType; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween { t.recyclable = recyclable; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.relative = isRelative; return t; }
        /// <summary>The duration given is then a speed (units per second).</summary>
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween { t.updateType = updateType; t.unscaled = isIndependentUpdate; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>Plays from the end value (added to the current one if relative) to the current value, which is set at once.</summary>
        public static Tweener From(this Tweener t, bool isRelative)
        {
            switch (t)
            {
                case TweenerCore<int> c: c.MakeFrom(isRelative); break;
                case TweenerCore<float> c: c.MakeFrom(isRelative); break;
                case TweenerCore<Vector2> c: c.MakeFrom(isRelative); break;
                case TweenerCore<Vector3> c: c.MakeFrom(isRelative); break;
                case TweenerCore<Color> c: c.MakeFrom(isRelative); break;
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (!t.killed) { t.playing = true; DOTween.Track(t); } return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.ToVector3(() => target.localPosition, v => target.localPosition = v, endValue, duration);
            if (snapping) t.snap = v => new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            t.target = target;
            return t;
        }

        /// <summary>Shakes the scale by punch and back, vibrato times, the swings back scaled by elasticity (0 to 1).</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            var t = DOTween.ToVector3(() => target.localScale, v => target.localScale = v, punch, duration);
            t.ease = Ease.Linear;
            // Instead of a lerp: start + punch * a damped wave that ends at zero.
            t.wave = (start, p, time) =>
            {
                float s = (float)Math.Sin(time * Math.PI * Math.Max(vibrato, 1));
                if (s < 0f) s *= Mathf.Clamp01(elasticity);
                return start + p * (s * (1f - time));
            };
            t.target = target;
            return t;
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.ToVector2(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);
            if (snapping) t.snap = v => new Vector2(Mathf.Round(v.x), Mathf.Round(v.y));
            t.target = target;
            return t;
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var t = DOTween.ToColor(() => target.color, c => target.color = c, endValue, duration);
            t.target = target;
            return t;
        }
    }
}
