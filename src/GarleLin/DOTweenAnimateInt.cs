/*
 * Drives a public int field from its current value to a target with DOTween, configured entirely
 * from inspector fields, and reports each intermediate value through onUpdate. DoPlay builds a
 * fresh tweener on every call, applies the speed, relative, id, delay, ease, loop, kill, recycle
 * and update settings, optionally flips it with From, wires the three events and plays it. The
 * two-argument overload first sets the start and end values.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace GarleLin
{
    public class DOTweenAnimateInt : MonoBehaviour
    {

        public int variable;
        public int to;
        public bool setRelative;
        public float duration;
        public bool setSpeedBased;
        public float startDelay;
        public bool playInReverse;
        public bool setReverseRelative;
        public string id;
        public Ease easeType;
        public int loops;
        public LoopType loopType;
        public bool autoKillOnCompletion;
        public bool recyclable;
        public UpdateType updateType;
        public bool isIndependentUpdate;

        private Tweener tweener;

        public UnityEvent onStart;
        public UnityEvent onComplete;
        public UpdateIntEvent onUpdate;

        [System.Serializable]
        public class UpdateIntEvent : UnityEvent<int>
        {
        }

        public void DoPlay(int fromValue, int toValue)
        {
            variable = fromValue;
            to = toValue;

            DoPlay();
        }

        public void DoPlay()
        {
            // The getter and setter close over the field, so the tween writes straight into
            // variable, and the tweener field keeps only the newest tween.
            tweener = DOTween.To(() => variable, x => variable = x, to, duration);

            if (setSpeedBased)
            {
                tweener.SetSpeedBased();
            }

            tweener.SetRelative(setRelative);

            tweener.SetId(id);
            tweener.SetDelay(startDelay);
            tweener.SetEase(easeType);
            tweener.SetLoops(loops, loopType);
            tweener.SetAutoKill(autoKillOnCompletion);
            tweener.SetRecyclable(recyclable);
            tweener.SetUpdate(updateType, isIndependentUpdate);

            if (playInReverse)
            {
                // With From, the tween starts at the to value and ends at the value variable holds
                // now; setReverseRelative treats to as an offset from it.
                tweener.From(setReverseRelative);
            }

            if (onStart != null)
            {
                tweener.OnStart(() => { onStart.Invoke(); });
            }

            if (onUpdate != null)
            {
                // Passes the field's value after DOTween has written each step.
                tweener.OnUpdate(() => { onUpdate.Invoke(this.variable); });
            }

            if (onComplete != null)
            {
                tweener.OnComplete(() => { onComplete.Invoke(); });
            }

            tweener.Play();
        }
    }
}
