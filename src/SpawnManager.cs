/*
 * Drives a level's enemy waves from a LevelWaveConfig in three tiers: difficulty bags of wave
 * sets, wave sets of waves, and waves of enemies. ChooseDifficulty builds and trims the bag for
 * the current difficulty, ChooseRandomWaveSet draws one set from it, and SpawnWave spawns that
 * set's next wave over time. Each ProgressWave call counts one enemy of the current wave, moves on
 * to the next wave, and at the end of a set raises the events and sets the FSM's isWaveCompleted
 * flag. Bosses and minibosses spawn singly and reset the progress counters.
 */
using BehaviorDesigner.Runtime.Tasks;
using NodeCanvas.Framework;
using DarkTonic.CoreGameKit;
using StatsLoading;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using com.ootii.Messages;
using ParadoxNotion;

public class SpawnManager : MonoSingleton<SpawnManager> {
    [SerializeField] private UnityEvent onWaveCompleted;
    [SerializeField] private UnityEvent onSectorCompleted;

    [SerializeField] private Transform[] spawnPoints;
    [SerializeField] private Transform minibossSpawnPoint;
    [SerializeField] private Transform bossSpawnPoint;

    [SerializeField] private string spawnPointTag;
    [SerializeField] private LevelWaveConfig levelWaveConfig;
    [SerializeField] private GraphOwner fsm;

    [SerializeField] private SpecialEnemySpawnHandler specialEnemySpawner;

    /// <summary>
    /// Working lists that PopFromList shrinks as entries are drawn.
    /// </summary>
    private List<EnemyWaveSet> currentEnemyWaveSetBag;
    private List<EnemyWave> currentEnemyWaveSet;
    private List<EnemyConfig> currentEnemyWave;

    // wave / wave set progress handling
    private int waveSetProgress, waveSetCompletion;
    /// <summary>
    /// Counters run against completion targets; ProgressWave compares them with == right after
    /// incrementing.
    /// </summary>
    private int waveProgress, waveCompletion;

    /// <summary>
    /// difficulty indexes the config's bag list and is capped at its last entry. With 3 bags,
    /// successive ChooseDifficulty calls use bags 0, 1, 2, 2, and so on, since the index is read
    /// before it advances.
    /// </summary>
    private int difficulty, maxDifficulty;

    private void Start() {
        maxDifficulty = levelWaveConfig.GetLevelWaveList().Count;
    }

    public void ChooseDifficulty() {
        // get list of wave sets from wave configurator
        var selectedBag = levelWaveConfig.GetLevelWaveList()[difficulty];
        // copy list of wave sets
        currentEnemyWaveSetBag = selectedBag.CopyEnemyWaveSets();
        // number of wave sets above the bag's maximum
        var waveSetsToRemove = currentEnemyWaveSetBag.Count - selectedBag.MaxAmountFromBag;
        // Nothing is removed if the bag is within its maximum or if trimming would empty it. For 6
        // sets, a maximum of 4 removes 2 at random, while a maximum of 0 or less removes none.
        if (waveSetsToRemove < 1 || waveSetsToRemove >= currentEnemyWaveSetBag.Count) {
            waveSetsToRemove = 0;
        }
        
        while (waveSetsToRemove-- > 0) {
            // remove a random wave set from the list
            PopFromList(ref currentEnemyWaveSetBag);
        }

        // move up to the next bag only if there is one
        difficulty = (difficulty < maxDifficulty - 1) ? ++difficulty : maxDifficulty - 1;

        // add a special enemy maybe
        if (specialEnemySpawner) {
            // The bag returned by the roll replaces the working bag.
            currentEnemyWaveSetBag = specialEnemySpawner.Bag_RollForSpecialEnemy(currentEnemyWaveSetBag, selectedBag.SpecialEnemyChance);
        }
    }

    public void ChooseRandomWaveSet() {
        if (currentEnemyWaveSetBag == null
            || currentEnemyWaveSetBag.Count == 0) {
            Debug.LogWarning("There are no more wave sets available!");
            return;
        }

        // copy wave sets into current wave
        currentEnemyWaveSet = new List<EnemyWave>(PopFromList(ref currentEnemyWaveSetBag).GetEnemyWaves());

        // reset wave set progress
        waveSetProgress = 0;
        // A fresh set starts at its first wave; SpawnWave uses waveSetProgress as the index into
        // it.
        waveSetCompletion = currentEnemyWaveSet.Count;
    }

    // spawn regular wave
    public void ProgressWave() {
        // When the count reaches the wave's size, the wave is done. The next wave spawns, unless
        // that was the set's last wave, in which case the sector completes instead.
        if (++waveProgress == waveCompletion) {
            onWaveCompleted.Invoke();

            if (++waveSetProgress == waveSetCompletion) {
                fsm.blackboard.SetValue("isWaveCompleted", true);
                onSectorCompleted.Invoke();
                return;
            }

            SpawnWave();
        }
    }

    // progress miniboss
    public void ProgressMiniboss() {
        // Raises both events and sets the flag directly, without touching the counters.
        onWaveCompleted.Invoke();
        onSectorCompleted.Invoke();
        fsm.blackboard.SetValue("isWaveCompleted", true);
    }

    #region spawning
    public Transform SpawnBoss(int bossIndex) {
        return SpawnBoss(levelWaveConfig.GetBossList()[bossIndex]);
    }

    public Transform SpawnBoss(BossStats boss) {
        return SpawnPrefab(boss, boss.BossPrefab, bossSpawnPoint);
    }

    public Transform SpawnMiniboss(int bossIndex) {
        return SpawnMiniboss(levelWaveConfig.GetMinibossList()[bossIndex]);
    }

    public Transform SpawnMiniboss(MiniBossStats miniboss) {
        return SpawnPrefab(miniboss, miniboss.MiniBossPrefab, minibossSpawnPoint);
    }

    private Transform SpawnPrefab<T>(T stats, Transform statsPrefab, Transform spawnPos) where T: ScriptableObject {
        FindSpawnerPositions();

        var bossSpawn = PoolBoss.Spawn(statsPrefab, spawnPos.position, Quaternion.identity);
        var bossStatsLoader = (bossSpawn.GetComponent<NPCStatsLoader>());
        bossStatsLoader.LoadStats(stats);

        // reset default values
        waveProgress = 0;
        // Targets of -1 are never reached by the incrementing counters, so ProgressWave raises
        // nothing after a boss spawn. SpawnWave also refuses to run until a new wave set is
        // chosen.
        waveCompletion = -1;
        waveSetProgress = 0;
        waveSetCompletion = -1;

        return bossSpawn;
    }

    public Transform SpawnSingle(EnemyConfig currentEnemy) {
        FindSpawnerPositions();

        var spawnEnemy = PoolBoss.Spawn(currentEnemy.enemyPrefab, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
        var statsLoader = spawnEnemy.GetComponent<NPCStatsLoader>();
        statsLoader.LoadStats(currentEnemy);

        return spawnEnemy;
    }

    // spawn wave
    public bool SpawnWave() {
        // Also true after the last wave of a set or after a boss spawn.
        if (waveSetProgress >= waveSetCompletion) {
            Debug.LogWarning("New wave set needs to be chosen for spawning!");
            return false;
        }

        FindSpawnerPositions();

        var currentWave = currentEnemyWaveSet[waveSetProgress];

        currentEnemyWave = currentWave.CopyEnemyQueue();

        waveProgress = 0;
        // The wave size is taken before Spawn pops entries from this same list.
        waveCompletion = currentEnemyWave.Count;

        StartCoroutine(Spawn(currentEnemyWave, currentWave.SpawnDuration, currentWave.SpawnDelay));

        return true;
    }

    private IEnumerator Spawn(List<EnemyConfig> enemyWave, float spawnDuration, float spawnInitialDelay) {
        yield return new WaitForSeconds(spawnInitialDelay);

        // Enemies are spread evenly over the duration, so 10 enemies over 5 seconds spawn every
        // 0.5 seconds. They come in random order from random spawn points.
        float spawnInterval = spawnDuration / (float)enemyWave.Count;
        while (enemyWave.Count > 0) {
            var currentEnemy = PopFromList(ref enemyWave);
            var statsLoader = PoolBoss.Spawn(currentEnemy.enemyPrefab, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity).GetComponent<NPCStatsLoader>();
            statsLoader.LoadStats(currentEnemy);

            yield return new WaitForSeconds(spawnInterval);
        }
    }
    #endregion spawning

    #region spawn positions
    private void SetDefaultSpawnPoint() {
        spawnPoints = new Transform[] { transform };
    }

    /// <summary>
    /// Spawn points are looked up by tag on each spawn call. If none are found, this object's own
    /// transform is the only point.
    /// </summary>
    private void FindSpawnerPositions() {
        var allSpawnerSets = GameObject.FindGameObjectsWithTag(spawnPointTag);

        if (allSpawnerSets == null || allSpawnerSets.Length == 0) {
            SetDefaultSpawnPoint();
            return;
        }

        spawnPoints = new Transform[allSpawnerSets.Length];

        int iteratorCounter = 0;
        foreach (var spawner in allSpawnerSets) {
            spawnPoints[iteratorCounter++] = spawner.GetComponent<Transform>();
        }
    }
    #endregion spawn positions

    // this method removes a random item from a list and returns it
    private T PopFromList<T>(ref List<T> currentList) where T : ScriptableObject {
        if (currentList.Count == 0) {
            return null;
        }

        // Random.Range with int bounds excludes the upper bound, so the index is always valid.
        var index = Random.Range(0, currentList.Count);
        var currentSpawn = currentList[index];
        currentList.RemoveAt(index);

        return currentSpawn;
    }
}
