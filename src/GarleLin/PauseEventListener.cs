/*
 * Turns the dispatcher's "GAME_PAUSE" and "GAME_UNPAUSE" messages into the inspector-assigned
 * UnityEvents OnPaused and OnUnPaused. It subscribes only while the component is enabled. The
 * message names must match those sent by PauseEventDispatcher exactly.
 */
using UnityEngine;
using UnityEngine.Events;
using com.ootii.Messages;

namespace GarleLin
{
    public class PauseEventListener : MonoBehaviour
    {
        public UnityEvent OnPaused;
        public UnityEvent OnUnPaused;

        void OnEnable()
        {
            MessageDispatcher.AddListener("GAME_PAUSE", OnGamePause);
            MessageDispatcher.AddListener("GAME_UNPAUSE", OnGameUnPause);
        }

        /// <summary>
        /// Unsubscribing here stops the dispatcher from calling a disabled component; OnEnable
        /// subscribes again.
        /// </summary>
        void OnDisable()
        {
            MessageDispatcher.RemoveListener("GAME_PAUSE", OnGamePause);
            MessageDispatcher.RemoveListener("GAME_UNPAUSE", OnGameUnPause);
        }

        /// <summary>
        /// The same removals run again on destruction, so nothing stays registered against the
        /// destroyed component.
        /// </summary>
        void OnDestroy()
        {
            MessageDispatcher.RemoveListener("GAME_PAUSE", OnGamePause);
            MessageDispatcher.RemoveListener("GAME_UNPAUSE", OnGameUnPause);
        }

        void OnGamePause(IMessage message)
        {
            // Either UnityEvent may be unassigned, so each is checked before it is invoked.
            if (OnPaused != null) {
                OnPaused.Invoke();
            }
        }

        void OnGameUnPause(IMessage message)
        {
            if (OnUnPaused != null) {
                OnUnPaused.Invoke();
            }
        }
    }
}
