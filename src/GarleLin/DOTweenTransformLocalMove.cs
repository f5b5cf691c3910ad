/*
 * Tweens a target GameObject's local position to a set point with DOTween, with every setting
 * taken from inspector fields. DoPlay creates a new tweener on each call and applies speed-based
 * timing, relative mode, id, delay, ease, loops, auto-kill, recycling and update type. It can
 * reverse the tween with From, hooks the OnStart and OnComplete events, then plays it.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace GarleLin
{
    public class DOTweenTransformLocalMove : MonoBehaviour
    {
        [SerializeField]
        public GameObject target;
        public Vector3 to;
        public bool setRelative;

        public bool snapping;
        public float duration;
        public bool setSpeedBased;
        public float startDelay;
        public bool playInReverse;
        public bool setReverseRelative;

        public UnityEvent OnStart;
        public UnityEvent OnComplete;

        public bool finishImmediately;
        public string id;
        public Ease easeType;
        public int loops;
        public LoopType loopType;
        public bool autoKillOnCompletion;
        public bool recyclable;
        public UpdateType updateType;
        public bool isIndependentUpdate;
        public bool debugThis;

        private Tweener tweener;

        public void Reset()
        {
        }

        public void DoPlay()
        {
            // With snapping on, DOTween rounds the moving position values to whole numbers.
            tweener = target.transform.DOLocalMove(to, duration, snapping);

            if (setSpeedBased)
            {
                tweener.SetSpeedBased();
            }

            // With setRelative, to is added to the starting position: a start of (1,0,0) and to of
            // (2,0,0) end at (3,0,0).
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
                // From makes the target jump to the to position first and then move back to where
                // it was.
                tweener.From(setReverseRelative);
            }

            if (OnStart != null)
            {
                tweener.OnStart(() =>
                {
                    OnStart.Invoke();
                });
            }

            if (OnComplete != null)
            {
                tweener.OnComplete(() =>
                {
                    OnComplete.Invoke();
                });
            }

            tweener.Play();
        }
    }
}
