/*
 * PlayMaker branch that compares a version float with SubscriptionSettings.ServerVersion by exact
 * equality. The float can be one that OpenLocationAndVersionGate writes. It sends the true or
 * false event and finishes immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class IsVersionCorrect : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;
		public FsmFloat version;

		public override void OnEnter ()
		{
			if (version.Value == SubscriptionSettings.Instance.ServerVersion) {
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
