/*
 * Base reward asset holding an id, icon and message. Its default Claim is empty, and its default
 * GetMessage ignores the amount.
 */
using UnityEngine;

namespace GarleLin {
	public class MysteryBoxReward : ScriptableObject {

		public string id;
		public Sprite icon;
		public string message;

		public virtual void Claim (int amount = 0) {

		}

		public virtual string GetMessage (int amount = 0) {
			return message;
		}
	}
}
