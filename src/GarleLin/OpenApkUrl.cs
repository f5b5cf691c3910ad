/*
 * PlayMaker action that passes the APK URL from SubscriptionSettings to Application.OpenURL and
 * finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;
using HutongGames.PlayMaker.Actions;
using Subscription;

namespace GarleLin
{
	public class OpenApkUrl : FsmStateAction
	{
		public override void OnEnter ()
		{
			Application.OpenURL(SubscriptionSettings.Instance.GetAPKUrl());
			Finish ();
		}
	}
}
