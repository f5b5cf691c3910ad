/*
 * Reward asset whose Claim has an empty body and whose message ignores the amount and is returned
 * unformatted.
 */
using UnityEngine;

namespace GarleLin {
	[CreateAssetMenu]
	[System.Serializable]
	public class RealWorldReward : MysteryBoxReward {
		public override void Claim (int amount = 0)
		{
			
		}

		public override string GetMessage (int amount = 0)
		{
			return message;
		}
	}
}
