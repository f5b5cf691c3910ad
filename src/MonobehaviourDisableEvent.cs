/*
 * Fires the Inspector-wired onDisableEvent whenever this component or its GameObject is disabled,
 * including when it is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MonobehaviourDisableEvent : MonoBehaviour {

    [SerializeField]
    UnityEvent onDisableEvent;

    private void OnDisable()
    {
        onDisableEvent.Invoke();
    }
}
