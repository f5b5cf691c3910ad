/*
 * On Awake, sets up screen rotation. Upside-down portrait is always turned off. With
 * allowPortrait, the screen auto-rotates; without it, the screen locks to landscape-left and this
 * panel's GameObject is deactivated.
 */
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Util
{
	public class ScreenAutoRotationPanel : MonoBehaviour {

		public bool allowPortrait = false;

		void Awake()
		{
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToPortrait = allowPortrait;
			if (allowPortrait)
				Screen.orientation = ScreenOrientation.AutoRotation;
			else {
				Screen.orientation = ScreenOrientation.LandscapeLeft;
                gameObject.SetActive(false);
            }
		}
	}
}
