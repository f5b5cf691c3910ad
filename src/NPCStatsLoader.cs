using DarkTonic.CoreGameKit;
using UnityEngine;

namespace StatsLoading {
    /// <summary>
    /// Puts an enemy's, boss's or mini-boss's asset into its hit points and attack points; a
    /// mini-boss also hands its minion settings to its MinionSpawner.
    /// </summary>
    public class NPCStatsLoader : MonoBehaviour {
        public void LoadStats(ScriptableObject stats) {
            switch (stats) {
                case EnemyConfig enemy:
                    SetStats(enemy.vit, enemy.damage);
                    break;
                case BossStats boss:
                    SetStats(boss.vit, boss.damage);
                    break;
                case MiniBossStats miniboss:
                    SetStats(miniboss.vit, miniboss.normalDamage);
                    var minionSpawner = GetComponent<MinionSpawner>();
                    if (minionSpawner) {
                        minionSpawner.LoadStats(miniboss.startDelay, miniboss.endDelay, miniboss.spawnDelay, miniboss.spawnRate, miniboss.maxSpawned);
                    }
                    break;
            }
        }

        private void SetStats(int vit, int damage) {
            var killable = GetComponent<Killable>();
            killable.maxHitPoints.Value = vit;
            killable.currentHitPoints = vit;
            killable.atckPoints.Value = damage;
        }
    }
}
