using UnityEngine;
using DoozyUI;
using SIS;
using UnityEngine.Serialization;

namespace GarleLin
{
    /// <summary>
    /// Shows exactly one of three buttons for a product: "selected" if it is purchased and
    /// selected, "select" if it is purchased only, or "purchase" otherwise. It remembers the button
    /// it showed so it can hide that button before showing the next.
    /// </summary>
    public class ItemSelectionActionButtons : MonoBehaviour
    {
        [SerializeField]
        UIElement selectedElement;
        [SerializeField]
        UIElement purchaseElement;
        [SerializeField]
        UIElement selectElement;

        protected UIElement currentShown;
        /// <summary>
        /// Starts empty, so UpdateAction() before SetProductId queries an empty id.
        /// </summary>
        protected string productId = string.Empty;

        public void SetProductId(string productId)
        {
            this.productId = productId;
        }

        public void UpdateAction()
        {
            UpdateAction(productId);
        }

        public void UpdateAction(string productId)
        {
            UIElement target = null;

            if (DBManager.isPurchased(productId))
            {
                target = DBManager.isSelected(productId) ? selectedElement : selectElement;
                Debug.Log("is-purchased");
            }
            else
            {
                target = purchaseElement;
                Debug.Log("is-buy");
            }
                
            // Hiding first keeps only one element visible. When the target equals the current
            // element, it is hidden and then shown again.
            HideCurrentShown();

            target.Show(true);
            currentShown = target;
        }

        protected void HideCurrentShown()
        {
            if (currentShown == null)
                return;
            
            currentShown.Hide(true);
        }
    }
}
