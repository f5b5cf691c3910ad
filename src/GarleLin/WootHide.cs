/*
 * Deactivates the referenced object on Awake when the build's APK type is WOOT, and otherwise
 * leaves it as is.
 */
using UnityEngine;
using Subscription;

namespace GarleLin {
	public class WootHide : MonoBehaviour {

		[SerializeField]
		GameObject obj;

		void Awake () {
			if (SubscriptionSettings.Instance.APK == SubscriptionAPKType.WOOT) {
				obj.SetActive(false);
			}
		}
	}
}
