/*
 * Polls one configurable key every frame and fires the Inspector-wired onKeyDown and onKeyUp
 * events on the frames it is pressed and released.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class KeyboardInputEvent : MonoBehaviour {

    [SerializeField]
    KeyCode inputKey;

    [SerializeField]
    UnityEvent onKeyDown;
    [SerializeField]
    UnityEvent onKeyUp;

    void Update()
    {
        // The two checks are independent, so a press and release in the same frame fire both
        // events, down first.
        if(Input.GetKeyDown(inputKey))
        {
            KeyDownInput();
        }

        if(Input.GetKeyUp(inputKey))
        {
            KeyUpInput();
        }
    }

    void KeyDownInput()
    {
        onKeyDown.Invoke();
    }

    void KeyUpInput()
    {
        onKeyUp.Invoke();
    }
}
