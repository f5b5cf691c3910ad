/*
 * Switches a text's colour between two settings from a toggle value. With isTween set, Toggle
 * changes nothing and leaves the colour to other code.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyEditor;
using DG.Tweening;
using TMPro;

namespace GarleLin
{
    public class ToggleTextColor : MonoBehaviour
    {   
        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private Color onColor;
        [SerializeField]
        private Color offColor;
        [SerializeField]
        private bool isTween;

        public void Toggle(bool value)
        {
			if (isTween)
			{
                return;
            }
            textMesh.color = value ? onColor : offColor;

		}
    }
}
