using DarkTonic.CoreGameKit;
using UnityEngine;

namespace StatsLoading {
    /// <summary>
    /// Puts one of the hero's attack attributes into a pooled attack's attack points.
    /// </summary>
    public class AttackStatsLoader : MonoBehaviour {
        [SerializeField] private string attackAttribute = GalviRoPlyGameKeys.attack1;

        public void LoadStats(plyGame.ActorClass stats) {
            GetComponent<Killable>().atckPoints.Value = (int)stats.GetAttribute(attackAttribute).Value;
        }

        /// <summary>
        /// Raises the attack points by the hero's skill damage modifier.
        /// </summary>
        public void IncrementStats(plyGame.ActorClass stats) {
            GetComponent<Killable>().atckPoints.Value += (int)stats.GetAttribute("mod_dmg_skl").Value;
        }
    }
}
