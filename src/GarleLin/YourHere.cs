namespace GarleLin
{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// The "you are here" marker of the map; it stands on the icon of the level it points at.
    /// </summary>
    public class YourHere : MonoBehaviour
    {
        [SerializeField]
        private float duration = 0.5f;
        [SerializeField]
        private Ease ease = Ease.OutQuad;

        /// <summary>
        /// Moves the marker onto the icon, tweened or at once, and calls onComplete when it is there.
        /// </summary>
        public void GoToTarget(MadIcon target, bool isTween, UnityAction onComplete)
        {
            Vector3 position = this.transform.parent != null ? this.transform.parent.InverseTransformPoint(target.transform.position) : target.transform.position;
            if (!isTween)
            {
                this.transform.localPosition = position;
                if (onComplete != null)
                {
                    onComplete.Invoke();
                }
                return;
            }

            this.transform.DOLocalMove(position, this.duration).SetEase(this.ease).OnComplete(() =>
            {
                if (onComplete != null)
                {
                    onComplete.Invoke();
                }
            });
        }
    }
}
