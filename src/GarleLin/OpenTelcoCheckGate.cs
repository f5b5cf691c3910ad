/*
 * PlayMaker action that asks the server which telco the profile's mobile number belongs to and
 * writes the answer into profile.Telco, where IsTelco reads it. On error it puts the message in
 * errorMessage and sends isFailed.
 */
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;
using Subscription.Internal;

namespace GarleLin {
	public class OpenTelcoCheckGate : FsmStateAction {
		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString errorMessage;

		public override void OnEnter ()
		{
			// Reads the number that OpenVerifyGate stores on success, not an FSM variable, so
			// verification must come first.
			Subscription.SubscriptionClientAPI.GetTelco (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.MobileNumber, OnGetTelcoSuccess, OnErrorCallback);
		}

		void OnGetTelcoSuccess (GetTelcoResult result)
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.Telco = result.Telco;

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
