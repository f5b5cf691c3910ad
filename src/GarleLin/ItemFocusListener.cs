/*
 * Relays "ITEM_FOCUSED" messages, whose data is a product id string, to the OnItemFocused event.
 * When isRefocus is off, repeats of the last id are dropped.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ItemFocusListener : MonoBehaviour
    {
        [System.Serializable]
        public class ItemFocusedEvent : UnityEvent<string> { }

        public ItemFocusedEvent OnItemFocused;

        [SerializeField]
        private bool isRefocus = true;

        protected string lastProductId;

        private void OnEnable()
        {
            com.ootii.Messages.MessageDispatcher.AddListener("ITEM_FOCUSED", OnItemFocusedMessageReceived);
        }

        private void OnDisable()
        {
            com.ootii.Messages.MessageDispatcher.RemoveListener("ITEM_FOCUSED", OnItemFocusedMessageReceived);
        }

        private void OnDestroy()
        {
            com.ootii.Messages.MessageDispatcher.RemoveListener("ITEM_FOCUSED", OnItemFocusedMessageReceived);
        }


        private void OnItemFocusedMessageReceived(com.ootii.Messages.IMessage message)
        {
            // This is a direct cast, so a non-string payload throws InvalidCastException.
            string productId = (string)message.Data;

            if(isRefocus)
            {
                if(OnItemFocused != null)
                {
                    OnItemFocused.Invoke(productId);
                }
            }else
            {
                // With isRefocus off, messages A, A, B raise the event for A and B only. The first
                // message passes because lastProductId starts null, unless its own id is null.
                if(lastProductId != productId)
                {
                    if (OnItemFocused != null)
                    {
                        OnItemFocused.Invoke(productId);
                    }
                }
            }
            // Updated in both modes, so turning isRefocus off compares against the most recent
            // message.
            lastProductId = productId;
        }
    }
}
