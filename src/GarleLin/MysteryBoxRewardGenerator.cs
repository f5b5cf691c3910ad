/*
 * Component that picks a reward from one of two configs: a weighted random pick for in-game, and
 * the first entry for real-world. It broadcasts the pick as a "MYSTERYBOX_REWARD" message with
 * zero delay, to listeners such as PrizeManager and CheckRewardEvent.
 */
using UnityEngine;

namespace GarleLin {
	public class MysteryBoxRewardGenerator : MonoBehaviour {

		[SerializeField]
		MysteryBoxRewardConfig inGameconfig;
		[SerializeField]
		MysteryBoxRewardConfig realWorldconfig;

		public void GenerateInGame() {
			var entryData = inGameconfig.GetReward();

			Dispatch(entryData);
		}

		public void GenerateRealWorld() {
			var entryData = realWorldconfig.GetRewardByIndex(0);

			Dispatch(entryData);
		}

		protected void Dispatch(MysteryBoxRewardEntryData data) {
			com.ootii.Messages.MessageDispatcher.SendMessage(this,"MYSTERYBOX_REWARD",data,0.0f);
		}
	}
}
