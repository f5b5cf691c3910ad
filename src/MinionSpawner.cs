/*
 * Spawns minions of one EnemyConfig through the SpawnManager singleton and tracks them in enemies.
 * Two coroutines wrap spawning in begin and end events with delays: one adds a single minion, the
 * other adds minions until the list reaches maxSpawned. Update runs a cooldown that sets
 * canSpawnMinion back to true spawnRate seconds after a caller clears it. isMaxSpawned is raised
 * when the list fills and cleared when a minion is removed or all are destroyed. LoadStats
 * replaces the delays and cap at runtime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MinionSpawner : MonoBehaviour
{
    public List<Transform> enemies;
    public EnemyConfig typeToSpawn;
    private bool _canSpawnMinion;
    private bool _isMaxSpawned;
    public UnityEvent OnSpawnBegin;
    public UnityEvent OnSpawnEnd;
    public UnityEvent OnTauntEnd;
    public UnityEvent OnInterrupted;
    private float timer;

    [SerializeField]
    private float startDelay = 0.5f;
    [SerializeField]
    private float spawnDelay = 0.5f;
    [SerializeField]
    private float spawnRate = 3f;
    [SerializeField]
    private float endDelay = 0.5f;
    [SerializeField]
    private int maxSpawned = 3;

    public bool canSpawnMinion
    {
        get
        {
            return _canSpawnMinion;
        }
        set
        {
            _canSpawnMinion = value;
        }
    }

    public bool isMaxSpawned
    {
        get
        {
            return _isMaxSpawned;
        }
        set
        {
            _isMaxSpawned = value;
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
        // The timer only advances while spawning is blocked. With the default spawnRate of 3, the
        // flag turns back on 3 s after it is set to false, and the timer restarts from 0.
        if (_canSpawnMinion)
            return;
        
        timer += Time.deltaTime;
        if (timer >= spawnRate)
        {
            _canSpawnMinion = true;
            timer = 0;
        }
	}

    public void SpawnSingleEnemy()
    {
        StartCoroutine(_SpawnSingleEnemy());
    }

    public void SpawnUntilMax()
    {
        StartCoroutine(_SpawnUntilMax());
    }

    public void RemoveEnemyFromList (com.ootii.Messages.IMessage enemyToRemove)
    {
        // The message data must be the minion's GameObject; the cast throws for any other type.
        GameObject enemy = (GameObject)(enemyToRemove.Data);
        if (enemies.Contains(enemy.transform))
        {
            enemies.Remove(enemy.transform);
        }

        isMaxSpawned = false;
    }

    public void DestroyAllMinions()
    {
        for (int i = 0; i < enemies.Count; i++)
        {
            var listener = enemies[i].GetComponent<KillableListenerEvent>();
            var killable = enemies[i].GetComponent<DarkTonic.CoreGameKit.Killable>();
            // The list is emptied only after the loop, so every listed minion is visited and
            // destroyed.
            listener.isNormalDeath = false;
            killable.DestroyKillable("Destroyed", false);
        }
        isMaxSpawned = false;
        ClearList();
    }

    public void ClearList()
    {
        enemies.Clear();
    }

    
    public void LoadStats (float startDelay, float endDelay, float spawnDelay, float spawnRate, int maxSpawned)        
    {
        //load data config
        this.startDelay = startDelay;
        this.endDelay = endDelay;
        this.spawnDelay = spawnDelay;
        this.spawnRate = spawnRate;
        this.maxSpawned = maxSpawned;
    }

    public void TauntEnded()
    {
        if (OnTauntEnd != null)
            OnTauntEnd.Invoke();
    }

    public void InterruptSpawning ()
    {
        if (OnInterrupted != null)
            OnInterrupted.Invoke();
    }

    void SpawnEnemy()
    {
        var minion = MonoSingleton<SpawnManager>.Instance.SpawnSingle(typeToSpawn);

        // A transform already in the list is not added twice, so the count reflects distinct
        // minions.
        if (!enemies.Contains(minion))
        {
            enemies.Add(minion);
        }

        if (enemies.Count >= maxSpawned)
        {
            isMaxSpawned = true;
        }
    }

    void BeginSpawn ()
    {
        if (OnSpawnBegin != null)
            OnSpawnBegin.Invoke();
    }

    void EndSpawn()
    {
        if (OnSpawnEnd != null)
            OnSpawnEnd.Invoke();
    }

    IEnumerator _SpawnSingleEnemy()
    {
        BeginSpawn();
        yield return new WaitForSeconds(startDelay);
        SpawnEnemy();
        yield return new WaitForSeconds(endDelay);
        EndSpawn();
    }

    IEnumerator _SpawnUntilMax()
    {
        BeginSpawn();
        yield return new WaitForSeconds(startDelay);

        // Starting at the current count spawns only the missing minions. With 1 alive and
        // maxSpawned 3, the loop runs twice, each spawn after spawnDelay.
        for (int i = enemies.Count; i < maxSpawned; i++)
        {
            yield return new WaitForSeconds(spawnDelay);
            SpawnEnemy();
        }
        yield return new WaitForSeconds(endDelay);
        EndSpawn();
    }
}
