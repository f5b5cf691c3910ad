/*
 * Asset listing reward entries, which are picked either at random, weighted by each entry's
 * weight, or by index.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GarleLin {
	[System.Serializable]
	public class MysteryBoxRewardConfig : ScriptableObject {
		public List<MysteryBoxRewardEntryData> rewards;

		public MysteryBoxRewardEntryData GetReward() {
			var dict = new Dictionary<MysteryBoxRewardEntryData,int>();

			for (int i = 0; i < rewards.Count; i++) {
				// Dictionary.Add throws if the same entry object appears twice in the list.
				dict.Add(rewards[i],rewards[i].weight);
			}

			return WeightedRandomizer.From(dict).TakeOne();
		}

		public MysteryBoxRewardEntryData GetRewardByIndex(int index = 0) {
			// An out-of-range index falls back to 0, so index 5 with 3 entries returns rewards[0].
			return rewards[index >= 0 && index < rewards.Count ? index : 0];
		}
	}
}
