/*
 * PlayMaker action that fetches subscription status from the server. It sends the exported save
 * data along only when the profile is already marked synced. A successful reply is imported into
 * the profile manager before isSuccessEvent fires. A "Multiple login" error sends
 * isMultipleLoginEvent, and any other error fills errorMessage and sends isFailedEvent.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.Serialization.JsonFx;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;

namespace GarleLin {
	[ActionCategory("GarleLin")]
	public class OpenSubCheckGate : FsmStateAction {

		public FsmEvent isSuccessEvent;
		public FsmEvent isFailedEvent;
		public FsmEvent isMultipleLoginEvent;
		public FsmString errorMessage;

		public override void OnEnter ()
		{
			// Stays null unless IsDataSynced is true, so an unsynced profile sends no save data
			// with the request.
			string saveData = null;
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsDataSynced) {
				saveData = SingletonMonoBehaviour<SubscriptionProfileManager>.instance.ExportSaveData();
			}

			// The action finishes when the server's reply arrives, after its event is sent.
			Subscription.SubscriptionClientAPI.GetSubscriptionStatus (saveData, OnGetSubscriptionStatusSuccess, OnErrorCallback);
		}

		void OnGetSubscriptionStatusSuccess (GetSubscriptionStatusResult result)
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.Import(result);

			if (isSuccessEvent != null) {
				Fsm.Event(isSuccessEvent);
			}
			Finish ();
		}

		void OnErrorCallback (Subscription.SubscriptionError error)
		{
			// The error code is matched against the code registered under "Multiple login", and
			// that branch leaves errorMessage unchanged.
			if (error.Code == Subscription.SubscriptionResultCode.Instance.GetByCode("Multiple login")) {
				if (isMultipleLoginEvent != null) {
					Fsm.Event(isMultipleLoginEvent);
				}
			} else {
				errorMessage.Value = error.ErrorMessage;
				
				if (isFailedEvent != null) {
					Fsm.Event (isFailedEvent);
				}
			}
			Finish ();
		}
	}
}
