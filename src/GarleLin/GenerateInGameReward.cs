/*
 * PlayMaker action that makes the assigned object's MysteryBoxRewardGenerator pick and broadcast a
 * weighted in-game reward, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin {
	[ActionCategory("GarleLin")]
	public class GenerateInGameReward : FsmStateAction
	{
		[CheckForComponent(typeof(MysteryBoxRewardGenerator))]
		[RequiredField]
		public FsmGameObject mysteryBoxRewardGenerator;

		public override void OnEnter ()
		{
			mysteryBoxRewardGenerator.Value.GetComponent<MysteryBoxRewardGenerator>().GenerateInGame();
			Finish ();
		}
	}
}
