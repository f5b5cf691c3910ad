/*
 * PlayMaker branch on the profile's IsTelcoSet flag. It sends isTrueEvent or isFalseEvent, skips
 * whichever is unassigned, and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class IsTelcoSet : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;

		public override void OnEnter ()
		{
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsTelcoSet) {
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
