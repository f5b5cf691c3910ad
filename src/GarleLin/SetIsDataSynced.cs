/*
 * PlayMaker action that writes the given bool into the profile's IsDataSynced flag, which
 * NeedDataSync and OpenSubCheckGate read, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class SetIsDataSynced : FsmStateAction
	{
		public FsmBool isDataSynced;
		
		public override void OnEnter ()
		{
			SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsDataSynced = isDataSynced.Value;
			
			Finish ();
		}
	}
}
