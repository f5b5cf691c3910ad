/*
 * At Start, adds the toggle to its parent's ToggleGroup and, when toggleOffAtStart is set,
 * switches it off and fires its toggle-off event.
 */
using UnityEngine;

namespace GarleLin
{
    public class ToggleGroupElement : MonoBehaviour
    {
        [SerializeField] private DoozyUI.UIToggle toggle;
        [SerializeField] private bool toggleOffAtStart;

        private void Start()
        {
            toggle.Toggle.group = transform.parent.GetComponent<UnityEngine.UI.ToggleGroup>();
            if (toggleOffAtStart)
            {
                toggle.IsOn = false;
                toggle.OnClickToggleOff.Invoke();
            }
        }
    }
}
