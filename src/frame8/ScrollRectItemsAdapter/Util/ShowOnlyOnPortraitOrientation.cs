/*
 * Each frame, keeps the target active only while the screen is taller than it is wide.
 */
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Util
{
	public class ShowOnlyOnPortraitOrientation : MonoBehaviour {

		public GameObject target;

		void Update()
		{
			bool show = Screen.height > Screen.width;
            // SetActive is called only when the state needs to change. A square screen counts as
            // not portrait and hides the target.
            if (!show && target.activeSelf)
                target.SetActive(false);
            else if (show && !target.activeSelf)
                target.SetActive(true);
		}
	}
}
