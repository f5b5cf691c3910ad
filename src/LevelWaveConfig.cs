/*
 * Asset bundling a level's wave set bags, mini-boss waves, boss waves and enemy list, each
 * returned as the live reference.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelWaveConfig : ScriptableObject
{
    [SerializeField]
    private List<EnemyWaveSetBag> enemyWaveSetBagList;
    [SerializeField]
    private List<MiniBossStats> miniBossWaves;
    [SerializeField]
    private List<BossStats> bossWaves;

    [SerializeField]
    private EnemyList enemyList;

    /// <summary>
    /// Same list as GetLevelWaveList, but the setter replaces the serialized list.
    /// </summary>
    public List<EnemyWaveSetBag> LevelWaveList { get => enemyWaveSetBagList; set => enemyWaveSetBagList = value; }

    public EnemyList GetEnemyList()
    {
        return enemyList;
    }

    public List<EnemyWaveSetBag> GetLevelWaveList()
    {
        return enemyWaveSetBagList;
    }
    public List<MiniBossStats> GetMinibossList() {
        return miniBossWaves;
    }
    public List<BossStats> GetBossList() {
        return bossWaves;
    }
}
