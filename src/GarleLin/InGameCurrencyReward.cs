/*
 * Reward asset that adds amount to the CoreGameKit world variable named by id, and formats its
 * message with the amount as {0}.
 */
using UnityEngine;

namespace GarleLin {
	[CreateAssetMenu]
	[System.Serializable]
	public class InGameCurrencyReward : MysteryBoxReward {

		public override void Claim (int amount = 0)
		{
			DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(id).CurrentIntValue += amount;
		}

		public override string GetMessage (int amount = 0)
		{
			return string.Format(message,amount);
		}
	}
}
