using DarkTonic.CoreGameKit;
using UnityEngine;

namespace StatsLoading {
    /// <summary>
    /// Puts the hero's health attribute into the player's hit points.
    /// </summary>
    public class PlayerStatsLoader : MonoBehaviour {
        public void LoadStats(plyGame.ActorClass stats) {
            var health = (int)stats.GetAttribute(GalviRoPlyGameKeys.health).Value;
            var killable = GetComponent<Killable>();
            killable.maxHitPoints.Value = health;
            killable.currentHitPoints = health;
        }
    }
}
