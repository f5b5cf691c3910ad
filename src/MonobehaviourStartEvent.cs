/*
 * Fires the Inspector-wired onStart event once, in Unity's Start before this component's first
 * Update.
 */
using UnityEngine;
using UnityEngine.Events;

public class MonobehaviourStartEvent : MonoBehaviour {

    [SerializeField]
    UnityEvent onStart;

    private void Start()
    {
        onStart.Invoke();
    }
}
