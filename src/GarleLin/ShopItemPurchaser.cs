/*
 * Reports a product's purchase state through UnityEvents. Evaluate raises OnPurchased or
 * OnNotPurchased, and UpdateValue raises OnUpgradeComplete once the product is bought and has no
 * next upgrade. Init runs both for the given id, and an ITEM_PURCHASED message for the same id
 * runs them again.
 */
using com.ootii.Messages;
using SIS;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ShopItemPurchaser : MonoBehaviour
    {
        protected string productId;
        public UnityEvent OnPurchased;
        public UnityEvent OnNotPurchased;
        public UnityEvent OnUpgradeComplete;



        public void Init(string productId)
        {
            this.productId = productId;

            Evaluate();
            UpdateValue(productId);
        }

        protected void Evaluate()
        {

            if (DBManager.isPurchased(productId))
            {
                if (OnPurchased != null)
                {
                    OnPurchased.Invoke();
                }
            }
            else
            {
                if (OnNotPurchased != null)
                {
                    OnNotPurchased.Invoke();
                }
            }
        }

        private void OnEnable()
        {
            // The component listens only while enabled, so disabled rows do not react to
            // purchases.
            MessageDispatcher.AddListener("ITEM_PURCHASED", OnUpdateValue);
        }

        private void OnDisable()
        {
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnUpdateValue);
        }

        private void OnDestroy()
        {
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnUpdateValue);
        }

        public void OnUpdateValue(IMessage message)
        {
            // The message data is the bought product id as a string, and messages for other
            // products are ignored.
            string id = (string)message.Data;
            if (productId != id)
            {
                return;
            }

            Evaluate();
            UpdateValue(productId);
        }

        public void UpdateValue(string productId)
        {
            IAPObject currentProduct = IAPManager.GetIAPObject(productId);

            string nextItem = currentProduct.req.nextId;
            Debug.Log("next upgrade: " + nextItem);

            // For example, a bought product with an empty nextId completes the chain, while a
            // bought product with a next id, or one not yet bought, raises nothing.
            if (DBManager.isPurchased(productId) && string.IsNullOrEmpty(nextItem))
            {
                if (OnUpgradeComplete != null)
                {
                    Debug.Log("Call me");
                    OnUpgradeComplete.Invoke();
                }
                else
                {
                    Debug.Log("Event is empty");
                }
            }
        }
    }
}
