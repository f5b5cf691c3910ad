/*
 * PlayMaker action that sends the entered verification code and mobile number to the server. On
 * success it stores the number on the profile and marks the user as freshly registered. On failure
 * it puts the error text in errorMessage and sends isFailed.
 */
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;
using Subscription.Internal;

namespace GarleLin {
	[ActionCategory("Subscription")]
	public class OpenVerifyGate : FsmStateAction {

		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString verificationCode;
		public FsmString mobileNumber;
		public FsmString errorMessage;
		
		public override void OnEnter ()
		{
			Subscription.SubscriptionClientAPI.VerifyNumber (verificationCode.Value, mobileNumber.Value, OnVerifyNumberSuccess, OnErrorCallback);
		}
		
		void OnVerifyNumberSuccess (VerifyNumberResult result)
		{
			// This profile.MobileNumber is the number OpenTelcoCheckGate later looks up. The
			// number cached by OpenRegisterGate is not read here.
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.MobileNumber = mobileNumber.Value;
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.IsFreshRegistered = true;
			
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
