/*
 * Asset holding a serialized enemy config list, returned live rather than copied.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyList : ScriptableObject
{
    [SerializeField]
    List<EnemyConfig> enemies;

    public List<EnemyConfig> GetEnemyList() { return enemies; }
}
