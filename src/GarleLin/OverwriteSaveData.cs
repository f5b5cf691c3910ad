/*
 * PlayMaker action that always uploads the exported save data with a subscription status request,
 * whatever the sync state. On success it imports the server reply into the profile manager and
 * sends isSuccessEvent. On error it puts the message in errorMessage and sends isFailedEvent.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.Serialization.JsonFx;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;

namespace GarleLin {
	[ActionCategory("Subscription")]
	public class OverwriteSaveData : FsmStateAction {

		public FsmEvent isSuccessEvent;
		public FsmEvent isFailedEvent;
		public FsmString errorMessage;

		public override void OnEnter ()
		{
			// OpenSubCheckGate exports only when IsDataSynced is true, but here the export always
			// runs, so local data is sent even when the flag is false.
			string saveData = SingletonMonoBehaviour<SubscriptionProfileManager>.instance.ExportSaveData();

			Subscription.SubscriptionClientAPI.GetSubscriptionStatus (saveData, OnGetSubscriptionStatusSuccess, OnErrorCallback);
		}

		void OnGetSubscriptionStatusSuccess (GetSubscriptionStatusResult result)
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.Import(result);

			if (isSuccessEvent != null) {
				Fsm.Event(isSuccessEvent);
			}
		}
		
		void OnErrorCallback (Subscription.SubscriptionError error)
		{
			errorMessage.Value = error.ErrorMessage;
			
			if (isFailedEvent != null) {
				Fsm.Event (isFailedEvent);
			}
		}
	}
}
