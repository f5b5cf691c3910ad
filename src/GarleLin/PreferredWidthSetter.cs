/*
 * Sets or clears the preferred width of the required LayoutElement on this object, taking the
 * width as an int so UnityEvents can call it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GarleLin
{
    [RequireComponent(typeof(LayoutElement))]
    public class PreferredWidthSetter : MonoBehaviour
    {
        public void SetPreferredWidth(int width)
        {
            GetComponent<LayoutElement>().preferredWidth = width;
        }

        public void ClearPreferredWidth()
        {
            // -1 stops the width from being preferred in layout.
            GetComponent<LayoutElement>().preferredWidth = -1;
        }
    }
}
