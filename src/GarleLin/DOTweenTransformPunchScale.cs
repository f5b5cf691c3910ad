/*
 * Gives a target GameObject a punch on its scale with DOTween, a springy overshoot that settles
 * back to the original scale, configured from inspector fields. DoPlay builds a fresh tweener on
 * each call and applies the timing, ease, loop, kill, recycle and update options. It can run the
 * tween with From, attaches onStart and onComplete, then plays it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{

    public class DOTweenTransformPunchScale : MonoBehaviour
    {
        [SerializeField]
        private GameObject target;

        public Vector3 punch;
        public float duration;
        /// <summary>
        /// vibrato is how many times the punch oscillates; elasticity, from 0 to 1, sets how far
        /// the scale swings back past the starting size.
        /// </summary>
        public int vibrato = 10;
        public float elasticity = 1;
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


        [System.Serializable]
        public class UpdateIntEvent : UnityEvent<int>
        {
        }

        public void DoPlay()
        {
            tweener = target.transform.DOPunchScale(punch, duration, vibrato, elasticity);

            if (setSpeedBased)
            {
                tweener.SetSpeedBased();
            }

            // Unlike the move and int tweens, this one applies no SetRelative.
            tweener.SetId(id);
            tweener.SetDelay(startDelay);
            tweener.SetEase(easeType);
            tweener.SetLoops(loops, loopType);
            tweener.SetAutoKill(autoKillOnCompletion);
            tweener.SetRecyclable(recyclable);
            tweener.SetUpdate(updateType, isIndependentUpdate);

            if (playInReverse)
            {
                tweener.From(setReverseRelative);
            }

            if (onStart != null)
            {
                tweener.OnStart(() => { onStart.Invoke(); });
            }

            if (onComplete != null)
            {
                tweener.OnComplete(() => { onComplete.Invoke(); });
            }

            tweener.Play();
        }
    }
}
