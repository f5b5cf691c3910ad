/*
 * Fills the text with PrizeManager's current prize message each time the object is enabled.
 */
using UnityEngine;
using TMPro;

namespace GarleLin {
	public class PrizeMessageInit : MonoBehaviour {

		[SerializeField]
		TextMeshProUGUI textMesh;

		void OnEnable () {
			textMesh.text = Singleton<PrizeManager>.Instance.GetPrizeMessage();
		}
	}
}
