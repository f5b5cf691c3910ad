/*
 * Starts a NodeCanvas graph as a tutorial and records in PlayerPrefs whether a one-time tutorial
 * has finished, under the key tutorialName plus _COMPLETED. GoStart raises OnSkipped if that flag
 * was set at Awake; otherwise it starts the graph and raises OnStarted. When the graph finishes,
 * Complete stores the flag if isOneTime is on and then raises OnCompleted.
 */
using EasyEditor;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Serialization;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class TutorialFlow : MonoBehaviour
    {
        [SerializeField] private string tutorialName;
        [SerializeField] private bool isOneTime;
        [SerializeField] private bool isActive;
        [SerializeField] private bool isCompleted;
        [SerializeField] private GraphOwner owner;

        public UnityEvent OnCompleted;
        public UnityEvent OnStarted;
        public UnityEvent OnSkipped;

        private void Awake()
        {
            isCompleted = PlayerPrefs.GetInt($"{tutorialName}_COMPLETED", 0) != 0;
        }

        [Inspector]
        public void GoStart()
        {
            if (isCompleted)
            {
                OnSkipped?.Invoke();
                return;
            }

            owner.StartBehaviour(OnFinishedGraphOwner);
            OnStarted?.Invoke();
        }

        [Inspector]
        public void Reset()
        {
            // Only the stored flag is cleared; isCompleted keeps its value until the next Awake,
            // so GoStart in the same session still skips.
            PlayerPrefs.SetInt($"{tutorialName}_COMPLETED", 0);
        }

        protected void Complete()
        {
            if (isOneTime)
            {
                PlayerPrefs.SetInt($"{tutorialName}_COMPLETED", 1);
            }

            OnCompleted?.Invoke();
        }

        private void OnFinishedGraphOwner(bool finished)
        {
            Debug.Log("Finished");
            Complete();
        }
    }
}
