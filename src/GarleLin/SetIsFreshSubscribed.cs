/*
 * PlayMaker action that copies the given bool into the profile's IsFreshSubscription flag and
 * finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class SetIsFreshSubscribed : FsmStateAction
	{
		public FsmBool isFreshSubscribed;
		
		public override void OnEnter ()
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsFreshSubscription = isFreshSubscribed.Value;

			Finish ();
		}
	}
}
