/*
 * Cycles tips. ForceStart emits a tip through OnSpawned and, unless duration is -1, sets a timer;
 * when it ends the timer raises OnDespawned, waits cooldown seconds and starts again. The duration
 * and cooldown timers alternate until ForceEnd or OnDisable clears both. With duration left at -1,
 * one tip is shown and no cycle runs.
 */
using Timers;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class TipsSpawner : MonoBehaviour
    {
        [SerializeField] private TipsConfig config;
        [SerializeField] private float cooldown;
        [SerializeField] private bool startOnAwake;
        [SerializeField] private float duration = -1f;

        public SpawnEvent OnSpawned;
        public UnityEvent OnDespawned;

        private void Awake()
        {
            if (startOnAwake)
            {
                ForceStart();
            }
        }

        private void Start()
        {
        }

        [System.Serializable]
        public class SpawnEvent : UnityEvent<string>
        {
        }

        public void ForceStart()
        {
            Debug.Log("ForceStart");
            Spawn();

            if (duration == -1f)
            {
                return;
            }

            // With a duration of 5 and a cooldown of 2, a tip shows for 5 s, hides for 2 s, then a
            // new one is shown.
            TimersManager.SetTimer(this, duration, OnEndDurationTime);
        }

        public void ForceEnd()
        {
            OnDespawned?.Invoke();

            TimersManager.ClearTimer(OnEndDurationTime);
            TimersManager.ClearTimer(OnEndCooldownTime);
        }

        protected void Spawn()
        {
            var tip = config.Fetch();
            var message = tip.Tip;
            // Turns literal backslash-n sequences typed in the asset into real line breaks.
            message = message.Replace("\\n", "\n");
            OnSpawned?.Invoke(message);
        }

        private void OnDisable()
        {
            TimersManager.ClearTimer(OnEndDurationTime);
            TimersManager.ClearTimer(OnEndCooldownTime);
        }

        #region EventHandler

        private void OnEndDurationTime()
        {
            OnDespawned?.Invoke();

            TimersManager.SetTimer(this, cooldown, OnEndCooldownTime);
        }

        private void OnEndCooldownTime()
        {
            ForceStart();
        }

        #endregion
    }
}
