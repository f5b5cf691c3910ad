/*
 * PlayMaker action that sets the profile manager's IsFreshRegistered flag and finishes
 * immediately. OpenVerifyGate also sets this flag to true on success.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class SetIsFreshRegistered : FsmStateAction
	{
		public FsmBool isFreshRegistered;

		public override void OnEnter ()
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.IsFreshRegistered = isFreshRegistered.Value;

			Finish ();
		}
	}
}
