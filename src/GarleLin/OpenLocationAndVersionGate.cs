/*
 * PlayMaker action that requests version and location from the subscription API. On success it
 * stores the location in the profile manager and the version in an FSM float for IsVersionCorrect,
 * then sends isSuccess. On error it copies the error text to errorMessage and sends isFailed.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.ClientModels;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class OpenLocationAndVersionGate : FsmStateAction
	{
		public FsmEvent isSuccess;
		public FsmEvent isFailed;
		public FsmString errorMessage;
		public FsmFloat version;

		public override void OnEnter ()
		{
			Subscription.SubscriptionClientAPI.GetVersionAndLocation (OnGetVersionAndLocationSuccess, OnErrorCallback);
		}

		void OnGetVersionAndLocationSuccess (GetVersionAndLocationResult result)
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.Location = result.location;
			version.Value = result.version;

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
