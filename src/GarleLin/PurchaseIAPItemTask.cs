/*
 * NodeCanvas task that buys a product and sends the success or failure event to its GraphOwner
 * once the store reports back. The task stays running until a callback arrives.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using System;
using SIS;

namespace GarleLin
{
    [Category("GarleLin")]
    public class PurchaseIAPItemTask : ActionTask<GraphOwner>
    {
        public BBParameter<string> productId;

        public BBParameter<string> successEvent;
        public BBParameter<string> failedEvent;

        protected override void OnExecute()
        {
            // Subscribing before the request means a result reported during PurchaseProduct is
            // still caught.
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent += HandleFailedPurchase;
            IAPManager.PurchaseProduct(productId.value);
        }

        /// <summary>
        /// Unsubscribing here stops later purchases from reaching a task that has already ended.
        /// </summary>
        protected override void OnStop()
        {
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        }

        /// <summary>
        /// The id is ignored, so any purchase success raised while the task is running ends it.
        /// </summary>
        public void HandleSuccessfulPurchase(String id)
        {
            agent.SendEvent(successEvent.value);
            EndAction(true);
        }

        public void HandleFailedPurchase(String id)
        {
            agent.SendEvent(failedEvent.value);
            // A failed purchase still ends the action with true; the outcome is carried only by
            // the event sent.
            EndAction(true);
        }
    }
}
