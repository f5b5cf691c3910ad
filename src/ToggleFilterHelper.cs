/*
 * Sets the assigned toggle from a serialized flag once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using plyGame;

public class ToggleFilterHelper : MonoBehaviour
{
    [SerializeField] private bool toggleOnAtStart = false;
    [SerializeField] private Toggle toggle = null;

    private void Start()
    {
        toggle.isOn = toggleOnAtStart;
    }
}
