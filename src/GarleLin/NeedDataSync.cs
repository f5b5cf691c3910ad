/*
 * PlayMaker branch that reports true only when the profile manager holds server save data and the
 * profile is not yet marked synced, and false otherwise. Unassigned events are skipped, and it
 * finishes immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using Subscription.UI;

namespace GarleLin
{
	[ActionCategory("Subscription")]
	public class NeedDataSync : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;

		public override void OnEnter ()
		{
			if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.HasServerSaveData && !SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsDataSynced) {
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
