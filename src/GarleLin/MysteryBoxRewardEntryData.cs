/*
 * One weighted entry pairing a reward asset with an amount. Its message, icon and claim all
 * delegate to that asset and pass amount along.
 */
using UnityEngine;

namespace GarleLin {
	[System.Serializable]
	public class MysteryBoxRewardEntryData  {
		public MysteryBoxReward rewardConfig;
		public int amount;
		public int weight;

		public string Message {
			get{
				return rewardConfig.GetMessage(amount);
			}
		}

		public Sprite Icon {
			get{
				return rewardConfig.icon;
			}
		}

		public void Claim() {
			rewardConfig.Claim(amount);
		}

	}
}
