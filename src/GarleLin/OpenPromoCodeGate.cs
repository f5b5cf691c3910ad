/*
 * PlayMaker action that submits the promoCode value to the subscription API. On success it sends
 * isSuccess. On failure it stores the error text in errorMessage and then sends isFailed.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;

namespace GarleLin {
	public class OpenPromoCodeGate : FsmStateAction {

		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString promoCode;
		public FsmString errorMessage;
		
		public override void OnEnter ()
		{
			Subscription.SubscriptionClientAPI.ClaimPromoCode (promoCode.Value, OnGetPromoCodeSuccess, OnErrorCallback, string.Empty);
		}
		
		void OnGetPromoCodeSuccess (ClaimPromoCodeResult result)
		{
			Debug.Log("GetPromoCodeSuccess");

			if (isSuccess != null) {
				Fsm.Event (isSuccess);
			}
		}

		void OnErrorCallback (Subscription.SubscriptionError error)
		{
			Debug.Log("GetPromoCodeFailed");
			// errorMessage is set before the event fires, so the next state can already display
			// it.
			errorMessage.Value = error.ErrorMessage;
			
			if (isFailed != null) {
				Fsm.Event (isFailed);
			}
		}
	}
}
