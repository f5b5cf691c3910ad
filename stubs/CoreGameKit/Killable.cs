// Stand-in for Core GameKit's Killable, KillableListener and TriggeredSpawner: lets the game's scripts run here without the plug-in.
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>Hit points: damage lowers them, and at 0 the object dies, tells its listener and goes back
    /// to PoolBoss (or is destroyed when it did not come from a pool). Each spawn starts at maxHitPoints.</summary>
    public class Killable : MonoBehaviour
    {
        public KillerInt maxHitPoints = new KillerInt(1);
        /// <summary>Damage dealt to another Killable that enters this one's trigger.</summary>
        public KillerInt atckPoints = new KillerInt(0);
        public KillableListener listener;
        [SerializeField] bool invincible;
        int hitPoints;
        float invincibleUntil = -1f;
        bool dead;

        /// <summary>Set directly, the hit points change without any death check.</summary>
        public int currentHitPoints { get { return hitPoints; } set { hitPoints = value; } }
        public int CurrentHitPoints { get { return hitPoints; } }

        public bool isInvincible
        {
            get
            {
                if (invincibleUntil >= 0f && Time.time >= invincibleUntil) { invincible = false; invincibleUntil = -1f; }
                return invincible;
            }
            set { invincible = value; invincibleUntil = -1f; }
        }

        public bool IsInvincible() { return isInvincible; }

        /// <summary>Invincible until the given seconds of game time have passed.</summary>
        public void TemporaryInvincibility(float seconds)
        {
            invincible = true;
            invincibleUntil = Time.time + seconds;
        }

        void OnEnable()
        {
            dead = false;
            hitPoints = maxHitPoints.Value;
            if (invincibleUntil >= 0f) { invincible = false; invincibleUntil = -1f; }
            if (listener) listener.Spawned(this);
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            var target = other.GetComponent<Killable>();
            if (target && target != this && atckPoints.Value > 0) target.TakeDamage(atckPoints.Value);
        }

        public void TakeDamage(int damagePoints)
        {
            if (dead || !isActiveAndEnabled || isInvincible) return;
            if (listener) listener.TakingDamage(damagePoints);
            hitPoints = Mathf.Max(0, hitPoints - damagePoints);
            if (hitPoints <= 0) DestroyKillable();
        }

        /// <summary>Kills it now, whatever its hit points or invincibility. No death prefabs are spawned
        /// here, so the scenario name and the delay flag change nothing.</summary>
        public void DestroyKillable(string scenarioName = "Destroyed", bool skipDeathDelay = false)
        {
            if (dead) return;
            dead = true;
            if (listener) listener.DestroyingKillable(this);
            PoolBoss.Despawn(transform);
        }

        /// <summary>Removes it without a death.</summary>
        public void Despawn(TriggeredSpawner.EventType eType)
        {
            if (dead) return;
            dead = true;
            if (listener) listener.Despawning(eType);
            PoolBoss.Despawn(transform);
        }
    }

    /// <summary>Told what happens to the Killable whose listener field points at it.</summary>
    public class KillableListener : MonoBehaviour
    {
        public virtual void Spawned(Killable spawnedKillable) { }
        /// <summary>Called before the hit points drop.</summary>
        public virtual void TakingDamage(int pointsDamage) { }
        public virtual void DestroyingKillable(Killable deadKillable) { }
        public virtual void Despawning(TriggeredSpawner.EventType eType) { }
    }

    public class TriggeredSpawner : MonoBehaviour
    {
        public enum EventType { FromAnotherScenario }
    }
}
