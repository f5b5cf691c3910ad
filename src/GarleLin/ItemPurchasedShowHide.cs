/*
 * Raises OnPurchased or OnNotPurchased depending on whether the given product is recorded as
 * purchased. UpdateValue must be called again to refresh after a purchase.
 */
using UnityEngine;
using SIS;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace GarleLin
{
    public class ItemPurchasedShowHide : MonoBehaviour
    {
        public UnityEvent OnPurchased;
        public UnityEvent OnNotPurchased;

        private string productId;

        /// <summary>
        /// Only stores the id. Nothing is shown or hidden until UpdateValue runs.
        /// </summary>
        public void SetProductId(string productId)
        {
            this.productId = productId;
        }

        public void UpdateValue(string productId)
        {
            this.productId = productId;

            if (DBManager.isPurchased(productId))
            {
                if (OnPurchased != null)
                    OnPurchased.Invoke();
            }
            else
            {
                if (OnNotPurchased != null)
                    OnNotPurchased.Invoke();
            }
        }
    }
}
