/*
 * Starts an async load of levelName through the assigned MadSceneLoader. With loadedEvent set, it
 * stays active until OnSceneLoaded fires, then sends the event and finishes; without it, it
 * finishes immediately.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Events;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class MadLoadSceneAction : FsmStateAction
    {
        [RequiredField]
        [CheckForComponent(typeof(MadSceneLoader))]
        public FsmGameObject sceneLoader;

        [RequiredField]
        public FsmString levelName;

        public FsmEvent loadedEvent;

        public override void Reset()
        {
            // The string converts implicitly to a new FsmString, so Reset gives the action a
            // fresh, empty level name.
            levelName = string.Empty;
            loadedEvent = null;
        }

        public override void OnEnter()
        {
            sceneLoader.Value.GetComponent<MadSceneLoader>().LoadAsync(levelName.Value);

            if (loadedEvent != null) {
                sceneLoader.Value.GetComponent<MadSceneLoader>().OnSceneLoaded.AddListener(OnCompleted);
            } else {
                Finish();
            }
        }

        public override void OnExit()
        {
            // This removal mirrors the AddListener in OnEnter, so a loader that finishes after the
            // state has left cannot send loadedEvent.
            if (loadedEvent != null) {
                sceneLoader.Value.GetComponent<MadSceneLoader>().OnSceneLoaded.RemoveListener(OnCompleted);
            }
        }

        public void OnCompleted()
        {
            Fsm.Event(loadedEvent);
            Finish();
        }
    }
}
