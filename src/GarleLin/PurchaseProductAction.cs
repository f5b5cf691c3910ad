/*
 * PlayMaker version of the purchase flow. It subscribes to the store's result events while its
 * state is active, starts the purchase, broadcasts "ITEM_PURCHASED", and routes the result to
 * successEvent or failedEvent.
 */
using HutongGames.PlayMaker;
using SIS;
using com.ootii.Messages;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class PurchaseProductAction : FsmStateAction
    {
        public FsmEvent successEvent;
        public FsmEvent failedEvent;

        public FsmString productId;

        public FsmString errorMessage;

        public override void OnEnter()
        {
            IAPManager.purchaseSucceededEvent += PurchaseSucceededCallback;
            IAPManager.purchaseFailedEvent += PurchaseFailedCallback;

            IAPManager.PurchaseProduct(productId.Value);

            // The broadcast goes out immediately after the request, before any result callback,
            // with the FSM owner as sender.
            MessageDispatcher.SendMessage(Owner, "ITEM_PURCHASED", productId.Value, 0);
        }

        /// <summary>
        /// Leaving the state removes the handlers, so results arriving later do not fire events in
        /// another state.
        /// </summary>
        public override void OnExit()
        {
            IAPManager.purchaseSucceededEvent -= PurchaseSucceededCallback;
            IAPManager.purchaseFailedEvent -= PurchaseFailedCallback;
        }

        void PurchaseSucceededCallback(string productId)
        {
            Fsm.Event(successEvent);
        }

        void PurchaseFailedCallback(string errorMessage)
        {
            // Exposes the store's failure text to the FSM before failedEvent moves the state on.
            this.errorMessage.Value = errorMessage;

            Fsm.Event(failedEvent);
        }
    }
}
