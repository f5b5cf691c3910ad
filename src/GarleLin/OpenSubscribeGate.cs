/*
 * PlayMaker action that calls Subscribe on the subscription API. Success logs and sends isSuccess.
 * Failure copies the error text to errorMessage and sends isFailed. Each event is skipped if
 * unassigned.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;

namespace GarleLin {
	public class OpenSubscribeGate : FsmStateAction {
		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString errorMessage;

		public override void OnEnter ()
		{
			Subscription.SubscriptionClientAPI.Subscribe (OnSubscribeSuccess, OnErrorCallback);
		}

		void OnSubscribeSuccess (SubscribeResult result)
		{
			Debug.Log ("Subscribe-Success");
			if (isSuccess != null) {
				Fsm.Event (isSuccess);
			}
		}

		void OnErrorCallback (Subscription.SubscriptionError error)
		{
			errorMessage.Value = error.ErrorMessage;

			if (isFailed != null) {
				Fsm.Event (isFailed);
			}
		}
	}
}
