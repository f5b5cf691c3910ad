/*
 * PlayMaker branch that reads the Telco string of the subscription profile. It sends the event
 * matching "globe", "smart" or "sun", and the others event for any other value, then finishes in
 * the same frame. Comparisons are exact and case-sensitive, so "Globe" goes to isOthers. An event
 * left unassigned is skipped.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class IsTelco : FsmStateAction
	{
		public FsmEvent isSmartEvent;
		public FsmEvent isGlobeEvent;
		public FsmEvent isSunEvent;
		public FsmEvent isOthers;

		public override void OnEnter ()
		{
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.Telco == "globe") {
				if (isGlobeEvent != null) {
					Fsm.Event (isGlobeEvent);
				}

				Finish ();
				return;
			} else if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.Telco == "smart") {
				if (isSmartEvent != null) {
					Fsm.Event (isSmartEvent);
				}
				
				Finish ();
				return;
			} else if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.Telco == "sun") {
				if (isSunEvent != null) {
					Fsm.Event (isSunEvent);
				}
				
				Finish ();
				return;
			} else {
				if (isOthers != null) {
					Fsm.Event (isOthers);
				}
				
				Finish ();
				return;
			}
		}
	}
}
