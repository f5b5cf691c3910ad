/*
 * PlayMaker action that asks the server about a real-world reward and routes to the real-world or
 * the in-game event. A failed request also routes to in-game.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription;
using HutongGames.PlayMaker.Actions;
using Subscription.ClientModels.Raw;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class OpenMysteryBoxGate : FsmStateAction
	{
		public FsmEvent isRealWorldEvent;
		public FsmEvent isInGameEvent;
		public FsmBool forceRealWorld = false;

		public override void OnEnter ()
		{
			SubscriptionClientAPI.GetRealWorldReward (OnGetRealWorldSuccess, OnGetRealWorldFailed);
		}

		void OnGetRealWorldSuccess (GetRealWorldRewardResult result)
		{
			// forceRealWorld overrides the server's answer and sends the real-world event whatever
			// Status holds, before anything is logged.
			if (forceRealWorld.Value) {
				if (isRealWorldEvent != null) {
					Fsm.Event (isRealWorldEvent);
				}
				return;
			}

			Debug.Log("reward: " + result.Status.ToString());

			// Any status other than REALWORLD takes the in-game branch.
			if (result.Status == GetRealWorldRewardResult.StatusCode.REALWORLD) {
				if (isRealWorldEvent != null) {
					Fsm.Event (isRealWorldEvent);
				}
			} else {
				if (isInGameEvent != null) {
					Fsm.Event (isInGameEvent);
				}
			}
		}

		void OnGetRealWorldFailed (SubscriptionError error)
		{
			if (isInGameEvent != null) {
				Fsm.Event (isInGameEvent);
			}
		}
	}
}
