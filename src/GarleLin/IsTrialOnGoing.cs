/*
 * PlayMaker branch that treats a subscription status of TRIAL_ONGOING or TRIAL_PENDING as true and
 * every other status as false. It sends the matching event if one is assigned and finishes
 * immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.ClientModels;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class IsTrialOnGoing : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;

		public override void OnEnter ()
		{
			// TRIAL_PENDING counts as true here, and IsTrialStarted tests that status alone.
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.StatusCode == GetSubscriptionStatusResult.StatusCode.TRIAL_ONGOING || SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.StatusCode == GetSubscriptionStatusResult.StatusCode.TRIAL_PENDING) {
				if (isTrueEvent != null) {
					Fsm.Event (isTrueEvent);
				}
			} else {
				if (isFalseEvent != null) {
					Fsm.Event (isFalseEvent);
				}
			}

			Finish ();
		}
	}
}
