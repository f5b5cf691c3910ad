// Stand-in for DOTween's DOTweenAnimation component: a tween set up in the inspector (the host sets the fields
// as a scene would), made at Start and played unless autoPlay is off; kept after it completes, so DORestart
// plays it again from its start; DOPause and DORestartById.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>
        /// Only these six types exist in this stub; DOTween's own component offers more, such as
        /// Rotate, Punch and Shake.
        /// </summary>
        public enum AnimationType { None, Move, LocalMove, Scale, Fade, Color }

        public string id = "";
        public AnimationType animationType;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative, isFrom;
        public bool autoPlay = true;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public UnityEvent onComplete = new UnityEvent();

        Tween tween;

        void Start()
        {
            if (tween != null) return;
            Create();
            if (tween != null && !autoPlay) tween.playing = false;
        }

        void Create()
        {
            Tweener t = null;
            var tr = transform;
            var group = GetComponent<CanvasGroup>();
            var graphic = GetComponent<Graphic>();
            var sprite = GetComponent<SpriteRenderer>();
            switch (animationType)
            {
                case AnimationType.Move: t = DOTween.ToVector3(() => tr.position, v => tr.position = v, endValueV3, duration); break;
                case AnimationType.LocalMove: t = DOTween.ToVector3(() => tr.localPosition, v => tr.localPosition = v, endValueV3, duration); break;
                case AnimationType.Scale: t = DOTween.ToVector3(() => tr.localScale, v => tr.localScale = v, endValueV3, duration); break;
                // Fade and Color only look for a CanvasGroup, UI Graphic or SpriteRenderer on this
                // object. DOTween's component also drives other targets, such as a Light, so here
                // such an object gets no tween.
                case AnimationType.Fade:
                    if (group != null) t = DOTween.ToFloat(() => group.alpha, a => group.alpha = a, endValueFloat, duration);
                    else if (graphic != null) t = DOTween.ToFloat(() => graphic.color.a, a => { var c = graphic.color; c.a = a; graphic.color = c; }, endValueFloat, duration);
                    else if (sprite != null) t = DOTween.ToFloat(() => sprite.color.a, a => { var c = sprite.color; c.a = a; sprite.color = c; }, endValueFloat, duration);
                    break;
                case AnimationType.Color:
                    if (graphic != null) t = DOTween.ToColor(() => graphic.color, c => graphic.color = c, endValueColor, duration);
                    else if (sprite != null) t = DOTween.ToColor(() => sprite.color, c => sprite.color = c, endValueColor, duration);
                    break;
            }
            tween = t;
            if (t == null) return;
            t.target = this;
            t.SetId(id).SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(false).SetRelative(isRelative)
                .OnComplete(() => onComplete?.Invoke());
            if (isFrom) t.From(isRelative);
        }

        /// <summary>Plays the tween again from its start.</summary>
        public void DORestart()
        {
            if (tween == null) Create();
            else tween.Restart();
        }

        public void DOPause() { if (tween != null) tween.playing = false; }

        /// <summary>Restarts the animations with that id on this GameObject.</summary>
        public void DORestartById(string id)
        {
            foreach (var animation in GetComponents<DOTweenAnimation>().Where(a => a.id == id)) animation.DORestart();
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
}
