/*
 * Fires the true event when the coin balance covers the product's first virtual price, otherwise
 * the false event. A price equal to the balance counts as affordable.
 */
using UnityEngine;
using SIS;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class CanPurchaseProduct : FsmStateAction
    {
        public FsmEvent trueEvent;
        public FsmEvent falseEvent;
        public FsmString productId;

        public override void OnEnter()
        {
            IAPObject iapObject = IAPManager.GetIAPObject(productId.Value);

            int price = iapObject.virtualPrice[0].amount;
            int curr = DBManager.GetFunds("coins");

            if (price <= curr)
            {
                Fsm.Event(trueEvent);
            }
            else
            {
                Fsm.Event(falseEvent);
            }
        }
    }
}
