/*
 * Moves this object's RectTransform anchored position with a DOTween tween. The overloads take an
 * explicit time and ease, use the serialized time and ease, or move to the negated position with
 * the given time and the serialized ease.
 */
namespace GarleLin
{
    using DG.Tweening;
    using DG.Tweening.Plugins.Options;
    using UnityEngine;

    public class MadMapMove : MonoBehaviour
    {
        [SerializeField]
        private Ease ease;
        [SerializeField]
        private float time;

        [SerializeField]
        public void LocalMove(Vector2 anchorPosition, float time, Ease ease)
        {
            GetComponent<RectTransform>().DOAnchorPos(anchorPosition, time).SetEase(ease);
        }

        public void LocalMove(Vector2 anchorPosition)
        {
            GetComponent<RectTransform>().DOAnchorPos(anchorPosition, this.time).SetEase(ease);
        }

        /// <summary>
        /// Targets the negated position: (100, -50) gives (-100, 50). A time of exactly 0 sets the
        /// position at once instead of starting a tween.
        /// </summary>
        public void LocalMove(Vector2 anchorPosition, float time)
        {
            if (time == 0)
            {
                GetComponent<RectTransform>().anchoredPosition = anchorPosition * -1f;
            }
            else
            {
                GetComponent<RectTransform>().DOAnchorPos(anchorPosition * -1f, time).SetEase(ease);
            }
        }
    }
}
