using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rolls whether a difficulty bag gets the wave set that holds a special enemy.
/// </summary>
public class SpecialEnemySpawnHandler : MonoBehaviour {
    [SerializeField] private EnemyWaveSet specialEnemyWaveSet;

    /// <summary>
    /// With the given chance (0 to 1) hands back a copy of the bag with the special wave set added;
    /// otherwise the bag itself.
    /// </summary>
    public List<EnemyWaveSet> Bag_RollForSpecialEnemy(List<EnemyWaveSet> bag, float chance) {
        if (Random.value >= chance) {
            return bag;
        }

        var rolledBag = new List<EnemyWaveSet>(bag);
        rolledBag.Add(specialEnemyWaveSet);
        return rolledBag;
    }
}
