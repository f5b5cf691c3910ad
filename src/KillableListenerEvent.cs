using DarkTonic.CoreGameKit;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Raises onDeath when its Killable dies a normal death. A spawner that removes it without
/// counting clears isNormalDeath first; each spawn sets it again.
/// </summary>
public class KillableListenerEvent : KillableListener {
    public bool isNormalDeath = true;
    [SerializeField] private UnityEvent onDeath;

    public override void Spawned(Killable spawnedKillable) {
        isNormalDeath = true;
    }

    public override void DestroyingKillable(Killable deadKillable) {
        if (isNormalDeath) {
            onDeath.Invoke();
        }
    }
}
