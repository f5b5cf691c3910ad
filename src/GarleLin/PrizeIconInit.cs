/*
 * Sets the image to PrizeManager's current prize icon each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GarleLin {
	public class PrizeIconInit : MonoBehaviour {

		[SerializeField]
		Image image;

		void OnEnable () {
			image.sprite = Singleton<PrizeManager>.Instance.GetPrizeIcon();
		}
	}
}
