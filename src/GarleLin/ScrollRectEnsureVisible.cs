namespace GarleLin
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Scrolls a scroll rect's content so that an item sits at the centre of its viewport.
    /// </summary>
    public class ScrollRectEnsureVisible : MonoBehaviour
    {
        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// Moves the content on the axes the scroll rect scrolls; the viewport is the scroll rect
        /// itself when it has none.
        /// </summary>
        public void CenterOnItem(RectTransform target)
        {
            RectTransform viewport = this.scrollRect.viewport != null ? this.scrollRect.viewport : (RectTransform)this.scrollRect.transform;
            Vector3 offset = viewport.TransformPoint(viewport.rect.center) - target.TransformPoint(target.rect.center);
            if (!this.scrollRect.horizontal)
            {
                offset.x = 0;
            }
            if (!this.scrollRect.vertical)
            {
                offset.y = 0;
            }

            this.scrollRect.StopMovement();
            this.scrollRect.content.position += new Vector3(offset.x, offset.y, 0);
        }
    }
}
