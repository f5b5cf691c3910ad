/*
 * PlayMaker action with a true and a false event slot, whose OnEnter body is empty.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{
	public class IsVerified : FsmStateAction
	{
		public FsmEvent isTrueEvent;
		public FsmEvent isFalseEvent;

		public override void OnEnter ()
		{
		}
	}
}
