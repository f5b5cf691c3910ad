/*
 * PlayMaker action that makes the assigned object's MysteryBoxRewardGenerator broadcast its first
 * real-world reward entry, then finishes immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin {
	[ActionCategory("GarleLin")]
	public class GenerateRealWorldReward : FsmStateAction
	{
		[CheckForComponent(typeof(MysteryBoxRewardGenerator))]
		[RequiredField]
		public FsmGameObject mysteryBoxRewardGenerator;

		public override void OnEnter ()
		{
			mysteryBoxRewardGenerator.Value.GetComponent<MysteryBoxRewardGenerator>().GenerateRealWorld();
			Finish ();
		}
	}
}
