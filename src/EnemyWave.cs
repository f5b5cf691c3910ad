/*
 * Asset describing a wave: an ordered queue of enemy configs plus spawn delay and spawn duration
 * values, each editable through a property.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyWave : ScriptableObject
{
    [SerializeField]
    private List<EnemyConfig> enemyQueue;
    [SerializeField]
    private float spawnDelay;
    [SerializeField]
    private float spawnDuration;

    public float SpawnDelay { get => spawnDelay; set => spawnDelay = value; }
    public float SpawnDuration { get => spawnDuration; set => spawnDuration = value; }
    public List<EnemyConfig> EnemyQueue { get => enemyQueue; set => enemyQueue = value; }

    /// <summary>
    /// Shallow copy, so callers can remove entries without changing the asset's queue.
    /// </summary>
    public List<EnemyConfig> CopyEnemyQueue()
    {
        return new List<EnemyConfig>(enemyQueue);
    }

    public void CopyValues(EnemyWave copyFrom)
    {
        // Takes the source's list reference instead of copying it, so later edits to either wave's
        // queue show in both.
        this.enemyQueue = copyFrom.enemyQueue;
        this.spawnDelay = copyFrom.spawnDelay;
        this.spawnDuration = copyFrom.spawnDuration;
    }
}
