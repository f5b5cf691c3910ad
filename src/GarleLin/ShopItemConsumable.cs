/*
 * Shows how many of a consumable product the player owns, read as an integer from DBManager player
 * data. The count refreshes whenever a purchase succeeds for the same product id.
 */
using SIS;
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class ShopItemConsumable : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI countText;
        protected string productId;

        public void Init(string productId)
        {
            this.productId = productId;
            UpdateValue(productId);
        }

        private void OnEnable()
        {

            // The handler is subscribed only while the row is enabled. A disabled row therefore
            // shows a new count only after the next Init or UpdateValue call.
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
        }

        private void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        }

        private void OnDestroy()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        }


        
        public void UpdateValue(string productId)
        {
            int count = DBManager.GetPlayerData(productId).AsInt;
            countText.text = count.ToString();
        }

        public void HandleSuccessfulPurchase(string id)
        {

            if (productId != id)
            {
                return;
            }

            UpdateValue(productId);
           
        }
    }
}
