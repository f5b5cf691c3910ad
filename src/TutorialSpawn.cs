/*
 * Starts a coroutine that waits for the wave's delay, then spawns a copy of the wave's enemy queue
 * one by one from PoolBoss at random spawn points, spread evenly over the spawn duration. The
 * action ends right away without waiting for spawning to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class TutorialSpawn : ActionTask {

	public BBParameter<List<Transform>> spawnPoints;
	public BBParameter<EnemyWave> enemyWave;

	protected override void OnExecute()
	{
		StartCoroutine(Spawn(enemyWave.value.CopyEnemyQueue(), enemyWave.value.SpawnDuration,
			enemyWave.value.SpawnDelay, spawnPoints.value));
		EndAction(true); //end the action
	}

	IEnumerator Spawn(List<EnemyConfig> enemies, float spawnDuration, float spawnDelay, List<Transform> spawnPoints)
	{
		yield return new WaitForSeconds(spawnDelay);
		// For example, 6 seconds over 3 enemies waits 2 seconds after each spawn.
		float spawnInterval = spawnDuration / enemies.Count;

		foreach (EnemyConfig enemy in enemies)
		{
			// Integer Random.Range excludes its upper bound, so any index it returns is valid;
			// spawnPoints must not be empty.
			Transform spawnedEnemy = PoolBoss.Spawn(enemy.enemyPrefab, spawnPoints[Random.Range(0, spawnPoints.Count)].position, Quaternion.identity, null);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
}
