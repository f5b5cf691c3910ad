/*
 * Connects a UI component to the store's purchase flow. Purchase() either raises a confirm event
 * in two-step mode or starts the purchase and broadcasts "ITEM_PURCHASED" to ItemPurchasedListener
 * instances. While enabled, the component forwards the store's success and failure callbacks to
 * its UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;
using SIS;
using UnityEngine.Serialization;
using com.ootii.Messages;

namespace GarleLin
{
    public class ItemPurchaseAction : MonoBehaviour 
    {
        public string productId;

        /// <summary>
        /// Serializable subclasses let the Inspector show and wire these string-argument events.
        /// </summary>
        [System.Serializable]
        public class PurchasedFailedEvent : UnityEvent<string> { };
        [System.Serializable]
        public class PurchasedSucceededEvent : UnityEvent<string>{ }
        [System.Serializable]
        public class PurchaseConfirmEvent : UnityEvent<string>{ }

        public PurchasedFailedEvent OnPurchaseFailed;
        public PurchasedSucceededEvent OnPurchaseSucceeded;
        public PurchaseConfirmEvent OnPurchaseConfirm;


        [SerializeField]
        private bool isTwoStepAuthentication = false;

        public void SetProductId(string productId)
        {
            this.productId = productId;
        }

        /// <summary>
        /// Only stores the id. It does not start a purchase; the parameterless Purchase() does
        /// that.
        /// </summary>
        public void Purchase(string productId)
        {
            this.productId = productId;
        }

        void OnEnable()
        {
            // The store events are static, so every enabled instance receives every purchase
            // result, whatever its own productId.
            IAPManager.purchaseSucceededEvent += PurchaseSucceededCallback;
            IAPManager.purchaseFailedEvent += PurchaseFailedCallback;
        }
        void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= PurchaseSucceededCallback;
            IAPManager.purchaseFailedEvent -= PurchaseFailedCallback;
        }
        void OnDestroy()
        {
            // This repeats the OnDisable unsubscription. Removing a delegate that is not attached
            // is a no-op, so running both is harmless.
            IAPManager.purchaseSucceededEvent -= PurchaseSucceededCallback;
            IAPManager.purchaseFailedEvent -= PurchaseFailedCallback;
        }

        public void Purchase()
        {
            if (isTwoStepAuthentication)
            {
                if (OnPurchaseConfirm != null)
                    OnPurchaseConfirm.Invoke(productId);
                return;
            }

            Debug.Log("Purchasing-Product: " + productId);
            IAPManager.PurchaseProduct(productId);
            // The broadcast goes out right after the request, without waiting for the success or
            // failure callback.
            MessageDispatcher.SendMessage(this, "ITEM_PURCHASED", productId, 0);
        }

        void PurchaseSucceededCallback(string productId)
        {
            if (OnPurchaseSucceeded != null)
                OnPurchaseSucceeded.Invoke(productId);
        }

        void PurchaseFailedCallback(string errorMessage)
        {
            if (OnPurchaseFailed != null)
                OnPurchaseFailed.Invoke(errorMessage);
        }
    }
}
