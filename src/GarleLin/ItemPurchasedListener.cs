/*
 * Turns the "ITEM_PURCHASED" broadcast into a UnityEvent while enabled. The broadcast comes from
 * ItemPurchaseAction or PurchaseProductAction, and its payload is the product id.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace GarleLin
{
    public class ItemPurchasedListener : MonoBehaviour
    {
        [System.Serializable]
        public class ItemPurchasedEvent : UnityEvent<string>{ }

        public ItemPurchasedEvent OnItemPurchased;

        void OnEnable()
        {
            MessageDispatcher.AddListener("ITEM_PURCHASED", OnItemPurchasedMessageReceived);
        }

        void OnDisable()
        {
            // Removing on disable stops a disabled object from reacting. Re-enabling adds the
            // listener again.
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnItemPurchasedMessageReceived);
        }

        void OnDestroy()
        {
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnItemPurchasedMessageReceived);
        }

        private void OnItemPurchasedMessageReceived(IMessage message)
        {
            Debug.Log ("OnItemPurchasedMessageReceived");
            // The cast assumes the payload is a string, as both senders here pass the product id.
            string productId = (string)message.Data;
            if (OnItemPurchased != null)
                OnItemPurchased.Invoke(productId);
        }
    }
}
