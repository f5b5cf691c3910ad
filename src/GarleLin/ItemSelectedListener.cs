/*
 * Turns the "ITEM_SELECTED" broadcast into a UnityEvent while enabled. The broadcast comes from
 * ItemSelectAction, and its payload is the product id.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace GarleLin
{
    public class ItemSelectedListener : MonoBehaviour
    {
        [System.Serializable]
        public class ItemSelectedEvent : UnityEvent<string>{ }

        public ItemSelectedEvent OnItemSelected;

        void OnEnable()
        {
            MessageDispatcher.AddListener("ITEM_SELECTED", OnItemSelectedMessageReceived);
        }

        void OnDisable()
        {
            // Unsubscribing on disable matches the subscription in OnEnable, so re-enabling does
            // not add a second listener.
            MessageDispatcher.RemoveListener("ITEM_SELECTED", OnItemSelectedMessageReceived);
        }

        void OnDestroy()
        {
            MessageDispatcher.RemoveListener("ITEM_SELECTED", OnItemSelectedMessageReceived);
        }

        private void OnItemSelectedMessageReceived(IMessage message)
        {
            Debug.Log ("OnItemSelectedMessageReceived");
            // The cast assumes a string payload, which ItemSelectAction sends.
            string productId = (string)message.Data;
            if (OnItemSelected != null)
                OnItemSelected.Invoke(productId);
        }
    }
}
