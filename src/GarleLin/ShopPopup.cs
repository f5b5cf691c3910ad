/*
 * Stores a product id in a static field that every ShopPopup shares. Show raises OnShowPurchased
 * only when DBManager reports the given product as not purchased.
 */
using SIS;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ShopPopup : MonoBehaviour
    {

        public UnityEvent OnShowPurchased;
        public static string currentProductId;

        public void SetProductId(string productId)
        {
            currentProductId = productId;
        }

        public void Show(string productId)
        {
            if (DBManager.isPurchased(productId))
            {
                return;
            }

            if(OnShowPurchased != null)
            {
                OnShowPurchased.Invoke();
            }
        }
    }
}
