/*
 * Splits a bool toggle event into two UnityEvents, OnToggleOn for true and OnToggleOff for false,
 * and can fire OnToggleOn once at Start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GarleLin
{
    public class ToggleFilter : MonoBehaviour
    {
        [SerializeField] private bool toggleOnAtStart;
        public UnityEvent OnToggleOn;
        public UnityEvent OnToggleOff;

        void Start()
        {
            // When the flag is off, nothing fires at Start, not even OnToggleOff.
            if (toggleOnAtStart)
            {
                OnToggled(true);
            }
        }
        
        public void OnToggled(bool value)
        {
            if (value)
            {
                OnToggleOn?.Invoke();
            }
            else
            {
                OnToggleOff?.Invoke();
            }
        }
    }
}
