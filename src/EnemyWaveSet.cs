/*
 * Asset holding a list of enemy waves, offered live, as a shallow copy, or shared from another
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyWaveSet : ScriptableObject
{
    [SerializeField]
    private List<EnemyWave> enemyWaves;
    public List<EnemyWave> GetEnemyWaves() { return enemyWaves; }
    public List<EnemyWave> EnemyWaves { get => enemyWaves; set => enemyWaves = value; }

    public List<EnemyWave> CopyEnemyWaves()
    {
        return new List<EnemyWave>(enemyWaves);
    }

    public void CopyValues(EnemyWaveSet copyFrom)
    {
        // Takes the same list reference, so both sets then share one list of waves.
        this.enemyWaves = copyFrom.enemyWaves;
    }
}
