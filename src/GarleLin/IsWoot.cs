/*
 * PlayMaker branch that sends isTrueEvent when SubscriptionSettings reports the WOOT APK type and
 * isFalseEvent otherwise. Unassigned events are skipped, and it finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class IsWoot : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;

		public override void OnEnter ()
		{
			if (SubscriptionSettings.Instance.APK == SubscriptionAPKType.WOOT) {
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
