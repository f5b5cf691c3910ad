/*
 * PlayMaker action that copies its FsmBool into the subscription profile's IsShowRateUs flag and
 * finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{

	[ActionCategory("GarleLin")]
	public class UniRateSetIsShowRate : FsmStateAction
	{
		public FsmBool isShowRateUs;

		public override void OnEnter()
		{

			var profile = SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile;
			profile.IsShowRateUs = isShowRateUs.Value;

			Finish();
		}
	}
}
