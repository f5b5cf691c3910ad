/*
 * While enabled, counts purchases per product: each purchase event adds one to the player-data
 * value stored under the product id.
 */
using UnityEngine;
using SIS;
using SimpleJSON;

namespace GarleLin
{
    public class ItemConsumableSave : MonoBehaviour
    {
        public void HandleSuccessfulPurchase(string productId)
        {
            /* get current */
            int currentNum = DBManager.GetPlayerData(productId).AsInt;
            /* update */
            DBManager.SetPlayerData(productId, new JSONData(currentNum + 1));
        }

        private void OnEnable()
        {
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
        }

        private void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        }

        private void OnDestory()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        }
    }
}
