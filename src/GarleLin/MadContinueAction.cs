/*
 * Starts MadSceneLoader.ContinueAsync on the assigned loader. With loadedEvent set, it waits for
 * OnSceneLoaded, then sends the event and finishes; otherwise it finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Events;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class MadContinueAction : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(MadSceneLoader))]
        public FsmGameObject sceneLoader;

        public FsmEvent loadedEvent;

        public override void Reset()
        {
            loadedEvent = null;
        }

        public override void OnEnter()
        {
            sceneLoader.Value.GetComponent<MadSceneLoader>().ContinueAsync();

            if (loadedEvent != null) {
                // The listener is added only when there is an event to send, and OnExit removes it
                // under the same condition. This keeps the loader from calling back into an exited
                // state.
                sceneLoader.Value.GetComponent<MadSceneLoader>().OnSceneLoaded.AddListener(OnCompleted);
            } else {
                Finish();
            }
        }

        public override void OnExit()
        {
            if (loadedEvent != null) {
                sceneLoader.Value.GetComponent<MadSceneLoader>().OnSceneLoaded.RemoveListener(OnCompleted);
            }
        }

        /// <summary>
        /// Runs from the loader's OnSceneLoaded callback, not from a PlayMaker update.
        /// </summary>
        public void OnCompleted()
        {
            Fsm.Event(loadedEvent);
            Finish();
        }
    }
}
