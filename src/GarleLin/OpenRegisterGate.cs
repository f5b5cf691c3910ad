/*
 * PlayMaker action that requests a verification code for mobileNumber. On success it caches the
 * number in the profile manager. On failure it writes the error text to errorMessage before
 * sending isFailed.
 */
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;
using Subscription.Internal;

namespace GarleLin {
	public class OpenRegisterGate : FsmStateAction {

		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString mobileNumber;
		public FsmString errorMessage;
		
		public override void OnEnter ()
		{
			Subscription.SubscriptionClientAPI.GetVerificationCode (false, mobileNumber.Value, OnGetVerificationCodeSuccess, OnErrorCallback);
		}
		
		void OnGetVerificationCodeSuccess (GetVerificationCodeResult result)
		{
			// The number is cached only after the server accepts the request, so a failed request
			// leaves the previous cached value in place.
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.CachedMobileNumber = mobileNumber.Value;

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
