/*
 * Forwards in-app purchase results to scene events. It subscribes to the IAPManager success and
 * failure events in OnEnable and unsubscribes in OnDisable and OnDestroy. A success passes only
 * when groupName is empty or matches the purchased id's group. Failures are forwarded with their
 * error text and no filtering.
 */
using System;
using SIS;
using UnityEngine;
using UnityEngine.Events;

namespace Shop
{
    public class ShopItemPurchaseListener : MonoBehaviour
    {
        [SerializeField] private string groupName;

        [Serializable]
        public class PurchaseSucceededEvent : UnityEvent<string> { }
        public PurchaseSucceededEvent OnPurchaseSucceeded;
        
        [Serializable]
        public class PurchaseFailedEvent: UnityEvent<string>  { }
        public PurchaseFailedEvent OnPurchaseFailed;
        
        void OnEnable()
        {
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent += HandleFailedPurchase;
        }

        void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        }

        /// <summary>
        /// Removing handlers that OnDisable already removed has no effect on the events.
        /// </summary>
        void OnDestroy()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        }

        public void HandleSuccessfulPurchase(string id)
        {
            Debug.Log("Successsful-Purchase Received on GameObject " + this.gameObject.name);

            if (IAPManager.isDebug)
                Debug.Log("HandleSuccessfulPurchase: " + id);

            // An empty groupName accepts every purchase; with groupName "coins", an id from
            // another group is ignored.
            if (!string.IsNullOrEmpty(groupName) && 
                IAPManager.GetIAPObjectGroupName(id) != groupName)
            {
                return;
            }
            
            OnPurchaseSucceeded?.Invoke(id);
        }

        void HandleFailedInventory(string error)
        {

        }

        void HandleFailedPurchase(string error)
        {
            OnPurchaseFailed?.Invoke(error);
        }
    }
}
