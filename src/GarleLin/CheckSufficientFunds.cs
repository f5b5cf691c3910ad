/*
 * Fires successEvent when the "coins" balance is at least the product's first virtual price,
 * otherwise failedEvent.
 */
using UnityEngine;
using SIS;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class CheckSufficientFunds : FsmStateAction
    {
		public FsmEvent successEvent;
		public FsmEvent failedEvent;

		public FsmString productID;

		public override void OnEnter()
		{
            IAPObject iapObject = IAPManager.GetIAPObject(productID.Value);

            Debug.Log(iapObject);

            int fund = DBManager.GetFunds("coins");
			if (fund >= iapObject.virtualPrice[0].amount)
			{
				Fsm.Event(successEvent);
				// The return stops the failure event from firing after a success.
				return;
			}

			Fsm.Event(failedEvent);
		}
	}
}
