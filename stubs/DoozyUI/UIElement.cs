// Stand-in for DoozyUI's UIElement: a named UI part (name and category) that keeps whether it is shown; Show and
// Hide play an in/out animation (a DOTween tween of inAnimationDuration/outAnimationDuration seconds, unscaled,
// fading a CanvasGroup if there is one) with start and finish events, or jump there when instant.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI
{
    public class UIElement : MonoBehaviour
    {
        public string elementName = "";
        public string elementCategory = UIManager.DefaultCategory;
        public float inAnimationDuration = 0.5f;
        public float outAnimationDuration = 0.5f;
        /// <summary>Whether the element starts shown.</summary>
        public bool startVisible = true;

        public UnityEvent OnInAnimationsStart = new UnityEvent();
        public UnityEvent OnInAnimationsFinish = new UnityEvent();
        public UnityEvent OnOutAnimationsStart = new UnityEvent();
        public UnityEvent OnOutAnimationsFinish = new UnityEvent();

        bool? visible;
        Tween anim;

        /// <summary>Whether the element is shown (true from the moment Show is called).</summary>
        public bool isVisible { get { return visible ?? startVisible; } }

        void Awake() { UIManager.elements.Add(this); }
        void OnDestroy() { UIManager.elements.Remove(this); }

        public void Show(bool instantAction) { Play(true, instantAction); }
        public void Hide(bool instantAction) { Play(false, instantAction); }

        void Play(bool show, bool instant)
        {
            visible = show;
            anim?.Kill();
            var group = GetComponent<CanvasGroup>();
            (show ? OnInAnimationsStart : OnOutAnimationsStart).Invoke();
            float duration = show ? inAnimationDuration : outAnimationDuration;
            if (instant || duration <= 0f) { Finish(show, group); return; }
            float from = group != null ? group.alpha : show ? 0f : 1f;
            anim = DOTween.ToFloat(() => from, a => { from = a; if (group != null) group.alpha = a; }, show ? 1f : 0f, duration)
                .SetUpdate(UpdateType.Normal, true).SetEase(Ease.Linear).OnComplete(() => Finish(show, group));
            anim.target = this;
        }

        void Finish(bool show, CanvasGroup group)
        {
            if (group != null) group.alpha = show ? 1f : 0f;
            (show ? OnInAnimationsFinish : OnOutAnimationsFinish).Invoke();
        }
    }

    public class UIToggle : MonoBehaviour
    {
        public UnityEvent OnClickToggleOff = new UnityEvent();
        public UnityEngine.UI.Toggle Toggle { get { return GetComponent<UnityEngine.UI.Toggle>(); } }
        public bool IsOn { get { return Toggle.isOn; } set { Toggle.isOn = value; } }
    }
}
