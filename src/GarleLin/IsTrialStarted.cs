/*
 * PlayMaker branch that sends isTrueEvent only when the profile status is TRIAL_PENDING, and sends
 * isFalseEvent for any other status, including TRIAL_ONGOING. Unassigned events are skipped, and
 * the action finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.ClientModels;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class IsTrialStarted : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;
		
		public override void OnEnter ()
		{
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.StatusCode == GetSubscriptionStatusResult.StatusCode.TRIAL_PENDING) {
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
