/*
 * Swaps the preview image to a product's icon. When a UIElement is assigned, it is hidden first
 * and shown again after the swap, so the new sprite appears through the element's show.
 */
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;
using SIS;

namespace GarleLin
{
    /// <summary>
    /// Item preview icon.
    /// </summary>
    public class ItemPreviewIcon : MonoBehaviour
    {
        [SerializeField]
        private Image image;

        [SerializeField]
        private UIElement element;

        public void UpdateIcon(string productId)
        {
            if(element != null)
            {
                element.Hide(true);
            }

            image.sprite = IAPManager.GetInstance().IAPObjects[productId].icon;

            if(element != null)
            {
                element.Show(false);
            }
        }
    }
}
