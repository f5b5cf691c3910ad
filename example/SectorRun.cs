/*
 * Adds an arena of three sectors to a built GameplayScene and plays through it with the game-flow
 * graph's sector tasks. Build makes each sector's walls, entry trigger and tagged spawn points,
 * the SectorController and EnvironmentLoader, and a SpawnManager filled while inactive with two
 * wave-set bags, a special wave set and one mini-boss. Run loads the environment and, for each
 * sector, starts play and shows the label, then either spawns waves and kills enemies until
 * isWaveCompleted or plays the mini-boss; each sector then runs FinishWave and logs which walls
 * are on. Build must run before Walls, which reads the blockers it sets; Report and Fight share
 * the seen set.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using com.ootii.Messages;
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using StatsLoading;
using UnityEngine;

/// <summary>
/// The arena's part of the gameplay scene: three sectors with walls and tagged spawn points, the spawn manager with
/// its wave data (two difficulties; wave sets of two waves of three enemies), the environment sets and a mini-boss
/// that summons minions. Run plays the game-flow graph's sector tasks and kills what spawns, as the player would.
/// </summary>
public static class SectorRun
{
    /// <summary>
    /// Given to every spawn point and handed to the SpawnManager as spawnPointTag.
    /// </summary>
    const string SpawnTag = "EnemySpawnPoint";
    /// <summary>
    /// Set by Build and read by Walls.
    /// </summary>
    static SectorBlocker[] blockers;
    /// <summary>
    /// Spawned enemies already logged; Report drops the ones that are destroyed or inactive.
    /// </summary>
    static readonly HashSet<Transform> seen = new HashSet<Transform>();

    /// <summary>Adds the arena to the gameplay scene; the flow graph's GraphOwner goes beside its blackboard.</summary>
    public static SpawnManager Build(GameplayScene scene)
    {
        blockers = new SectorBlocker[3];
        var spawnPoints = new Transform[3];
        var displays = new List<SectorBlockerDisplay>();
        for (int s = 0; s < 3; s++)
        {
            // Three objects per sector, always in the order west wall, east wall, entry trigger;
            // the blocker below takes them by that position.
            var walls = new[] { "West", "East", "Entry" }.Select(w => new GameObject($"Sector{s}{w}")).ToArray();
            // Only the two walls get a SpriteRenderer and a SectorBlockerDisplay, so displays ends
            // with six entries, two per sector.
            foreach (var wall in walls.Take(2)) displays.Add(Component<SectorBlockerDisplay>(wall, ("myRend", wall.AddComponent<SpriteRenderer>())));
            blockers[s] = Component<SectorBlocker>(new GameObject($"Sector{s}"), ("westBlocker", walls[0]), ("eastBlocker", walls[1]), ("entryTrigger", walls[2]));
            spawnPoints[s] = new GameObject($"Sector{s}SpawnPoints").transform;
            for (int p = 0; p < 2; p++)
            {
                var point = new GameObject($"SpawnPoint{s}{p}") { tag = SpawnTag }.transform;
                // Sectors' points are 12 units apart on x, two per sector at y -1 and 1; sector 1
                // gives (17, -1) and (17, 1).
                point.position = new Vector3(12 * s + 5, 2 * p - 1, 0);
                point.SetParent(spawnPoints[s]);
            }
        }
        Component<SectorController>(new GameObject("SectorController"), ("sectorBlockers", blockers), ("sectorSpawnPoints", spawnPoints));

        // Two environment sets, each with a background sprite and a blocker texture named after
        // the set.
        var sets = new[] { "Forest", "Graveyard" }.Select(n => Asset<EnvironmentSet>(n, ("SetName", n), ("bgEnabled", true),
            ("backgrounds", new[] { new Sprite { name = n + "BG" } }), ("blocker", new Texture { name = n + "Wall" }), ("isMoonEnabled", true))).ToList();
        var moon = new GameObject("Moon");
        moon.AddComponent<SpriteRenderer>();
        var environment = Component<EnvironmentLoader>(new GameObject("Environment"), ("environmentSets", sets), ("moon", moon.transform),
            ("bg", new[] { new GameObject("BG").AddComponent<SpriteRenderer>() }), ("blockers", displays.ToArray()));
        // Stored under environmentLoader, the name LoadEnvironment's parameter uses in Run, which
        // reads the loader back from the blackboard afterwards.
        scene.blackboard.SetValue("environmentLoader", environment);

        // The GraphOwner goes on the blackboard's object and is handed to the SpawnManager as fsm.
        var fsm = scene.blackboard.gameObject.AddComponent<NodeCanvas.Framework.GraphOwner>();
        var minibossPoint = new GameObject("MinibossSpawnPoint").transform;
        // x 29 is also where sector 2's spawn points sit (12 × 2 + 5).
        minibossPoint.position = new Vector3(29, 0, 0);
        var managerObject = new GameObject("SpawnManager");
        // Component on an active object would wake the SpawnManager before its fields are set, so
        // the object stays off until every field, including levelWaveConfig, is in place.
        managerObject.SetActive(false);
        var manager = Component<SpawnManager>(managerObject, ("spawnPointTag", SpawnTag), ("fsm", fsm), ("minibossSpawnPoint", minibossPoint));
        Listen(manager, "onWaveCompleted", () => Debug.Log("wave completed"));
        Listen(manager, "onSectorCompleted", () => Debug.Log("sector completed"));

        // Every enemy's death calls the manager's ProgressWave; the vit and damage values go into
        // each EnemyConfig.
        var ghoul = Enemy("Ghoul", 30, 4, manager.ProgressWave);
        var bat = Enemy("Bat", 12, 2, manager.ProgressWave);
        var wraith = Enemy("Wraith", 60, 8, manager.ProgressWave);
        // Each wave queues the three configs given, with a 0.5 s spawn delay and a 1.5 s spawn
        // duration.
        EnemyWaveSet Set(string name, params EnemyConfig[][] waves) => Asset<EnemyWaveSet>(name, ("enemyWaves", waves.Select(q =>
            Asset<EnemyWave>(name + "Wave", ("enemyQueue", q.ToList()), ("spawnDelay", 0.5f), ("spawnDuration", 1.5f))).ToList()));
        EnemyWaveSetBag Bag(string name, int max, params EnemyWaveSet[] waveSets) =>
            Asset<EnemyWaveSetBag>(name, ("maxAmountFromBag", max), ("enemyWaveSets", waveSets.ToList()));
        // Easy offers three two-wave sets with maxAmountFromBag 2; Hard offers one set with
        // maxAmountFromBag 0.
        var easy = Bag("Easy", 2, Set("Bats", new[] { bat, bat, bat }, new[] { bat, bat, ghoul }),
            Set("Ghouls", new[] { ghoul, bat, ghoul }, new[] { ghoul, ghoul, ghoul }), Set("Mixed", new[] { bat, ghoul, bat }, new[] { ghoul, bat, ghoul }));
        var hard = Bag("Hard", 0, Set("Horde", new[] { ghoul, ghoul, ghoul }, new[] { ghoul, ghoul, wraith }));
        // The special wave set's spawner sits on the manager's own object and is handed to the
        // manager as specialEnemySpawner.
        EngineHost.Set(manager, "specialEnemySpawner", Component<SpecialEnemySpawnHandler>(manager.gameObject,
            ("specialEnemyWaveSet", Set("Special", new[] { bat, wraith, bat }, new[] { ghoul, bat, ghoul }))));

        var nightmare = GameplayScene.Prefab("Nightmare", typeof(Killable), typeof(NPCStatsLoader), typeof(KillableListenerEvent), typeof(MinionSpawner));
        nightmare.GetComponent<Killable>().listener = nightmare.GetComponent<KillableListenerEvent>();
        nightmare.GetComponent<MinionSpawner>().typeToSpawn = bat;
        // The mini-boss's death calls ProgressMiniboss, and its MinionSpawner is given the bat
        // config as the type to spawn.
        Listen(nightmare.GetComponent<KillableListenerEvent>(), "onDeath", manager.ProgressMiniboss);
        // vit 200, normal damage 10 and at most 3 minions spawned at once.
        var miniboss = Asset<MiniBossStats>("Nightmare", ("vit", 200), ("normalDamage", 10), ("MiniBossPrefab", nightmare.transform), ("maxSpawned", 3));
        EngineHost.Set(manager, "levelWaveConfig", Asset<LevelWaveConfig>("Level1", ("enemyWaveSetBagList", new List<EnemyWaveSetBag> { easy, hard }),
            ("miniBossWaves", new List<MiniBossStats> { miniboss }), ("bossWaves", new List<BossStats>())));
        manager.gameObject.SetActive(true);
        // Logs each ENVIRONMENT_INDEX message's data with the game time at which it arrives.
        MessageDispatcher.AddListener("ENVIRONMENT_INDEX", m => Debug.LogFormat("ENVIRONMENT_INDEX {0} at {1:0.0}s", m.Data, Time.time));
        EngineHost.Frames(1);
        return manager;
    }

    /// <summary>Plays sectors 0 and 1 with waves and sector 2 with the mini-boss, then the refresh back to sector 0.</summary>
    public static void Run(GameplayScene scene)
    {
        Build(scene);
        var bb = scene.blackboard;
        scene.Run(new RefreshSector());
        scene.Run(new LoadEnvironment { environmentLoader = new BBParameter<EnvironmentLoader> { name = "environmentLoader" } });
        var environment = bb.GetValue<EnvironmentLoader>("environmentLoader");
        Debug.LogFormat("environment: background {0}, moon on {1}", environment.BG[0].sprite.name, environment.isMoonEnabled);
        for (int sector = 0; sector < 3; sector++)
        {
            // Reset for every sector, so the wait below ends only when this sector's waves
            // complete.
            bb.SetValue("isWaveCompleted", false);
            scene.Run(new StartPlaying { currentSector = sector });
            scene.Run(new ShowAreaLabel { currentSector = sector });
            Debug.LogFormat("{0}; walls {1}", GameObject.FindObjectOfType<TMPro.TextMeshProUGUI>().text, Walls());
            // The condition is built fresh for each sector and checked against the blackboard;
            // when it holds, the sector plays the mini-boss instead of waves.
            if (new GameConditionSector { currentSector = sector, sectorMultiple = 3, targetValue = 2 }.CheckCondition(bb, bb)) Miniboss(scene, sector);
            else
            {
                scene.Run(new LoadWave());
                scene.Run(new CreateWave { currentSector = sector });
                while (!bb.GetValue<bool>("isWaveCompleted") && Time.time < 60) Fight();
                Debug.LogFormat("isWaveCompleted {0}", bb.GetValue<bool>("isWaveCompleted"));
            }
            // FinishWave runs after both the wave path and the mini-boss path.
            scene.Run(new FinishWave { currentSector = sector });
            Debug.LogFormat("walls {0}", Walls());
        }
        // The refresh runs StartRefresh, RefreshSector, ResetPosition and EndRefresh in that
        // order, after which the walls are logged once more.
        foreach (var task in new ActionTask[] { new StartRefresh(), new RefreshSector(), new ResetPosition(), new EndRefresh() }) scene.Run(task);
        Debug.LogFormat("walls {0}", Walls());
    }

    /// <summary>Frames pass while the wave spawns; then each enemy standing is killed, one every 0.2 s.</summary>
    static void Fight()
    {
        // Report runs after every frame, so each spawn is logged at the time it appears.
        for (int f = 0; f < 60; f++) { EngineHost.Frames(1); Report(); }
        // Objects with a MinionSpawner, the mini-boss, are left out; ToList takes the enemies once
        // before any of them is killed.
        foreach (var enemy in GameObject.FindObjectsOfType<NPCStatsLoader>().Where(e => !e.GetComponent<MinionSpawner>()).ToList())
        {
            var killable = enemy.GetComponent<Killable>();
            Debug.LogFormat("{0:0.0}s kill {1}", Time.time, enemy.name);
            // Damage equal to the current hit points, enough to bring them to zero.
            killable.TakeDamage(killable.currentHitPoints);
            EngineHost.Seconds(0.2f);
        }
    }

    static void Miniboss(GameplayScene scene, int sector)
    {
        var bb = scene.blackboard;
        // The spawned mini-boss is written to the blackboard under miniboss, from where it is read
        // back next.
        var spawn = new SpawnMiniboss { currentSector = sector, sectorAmount = 3, minibossAmount = 1, minibossReference = new BBParameter<Transform> { name = "miniboss" } };
        scene.Run(spawn);
        var boss = bb.GetValue<Transform>("miniboss");
        var minions = boss.GetComponent<MinionSpawner>();
        // This listener goes on the spawned mini-boss, so its death also destroys its minions.
        Listen(boss.GetComponent<KillableListenerEvent>(), "onDeath", minions.DestroyAllMinions);
        Report();
        var summon = new SpawnMinionsUntilMax { minionSpawner = boss.gameObject };
        // Started and updated once on the boss; its status is logged.
        summon.StartTask(boss.gameObject);
        Debug.LogFormat("SpawnMinionsUntilMax: {0}", summon.UpdateTask());
        // 90 frames, with Report after each, pass for minions to spawn.
        for (int f = 0; f < 90; f++) { EngineHost.Frames(1); Report(); }
        var canSpawn = new CanSpawnMinion();
        // CanSpawnMinion checks the spawner's own enemies list, handed to it as minionList.
        EngineHost.Set(canSpawn, "minionList", new SharedTransformList { Value = minions.enemies });
        canSpawn.StartTask(boss.gameObject);
        Debug.LogFormat("{0} minions, max reached {1}; CanSpawnMinion: {2}", minions.enemies.Count, minions.isMaxSpawned, canSpawn.UpdateTask());
        var killable = boss.GetComponent<Killable>();
        killable.TakeDamage(killable.currentHitPoints);
        // After the kill, the log counts the Bat enemies still found.
        Debug.LogFormat("{0:0.0}s kill {1}; isWaveCompleted {2}, minions left {3}", Time.time, boss.name, bb.GetValue<bool>("isWaveCompleted"),
            GameObject.FindObjectsOfType<NPCStatsLoader>().Count(e => e.name.StartsWith("Bat")));
    }

    /// <summary>Prints each enemy that has just spawned: where, when, and the stats loaded into it.</summary>
    static void Report()
    {
        foreach (var enemy in GameObject.FindObjectsOfType<NPCStatsLoader>())
        {
            var killable = enemy.GetComponent<Killable>();
            // HashSet.Add is false for an enemy already logged, so each one is reported once while
            // it stays active.
            if (!seen.Add(enemy.transform)) continue;
            Debug.LogFormat("{0:0.0}s spawned {1} at {2}: {3} hp, {4} attack", Time.time, enemy.name, enemy.transform.position,
                killable.currentHitPoints, killable.atckPoints.Value);
        }
        // Entries that are destroyed or inactive are dropped, so an enemy that is active again
        // later is reported again.
        seen.RemoveWhere(t => !t || !t.gameObject.activeInHierarchy);
    }

    /// <summary>Each sector's west wall, east wall and entry trigger: a letter when on, - when off.</summary>
    static string Walls()
    {
        // A sector with both walls on and its trigger off reads 0:WE-.
        string On(SectorBlocker b, string field, string letter) => EngineHost.Get<GameObject>(b, field).activeSelf ? letter : "-";
        return string.Join(" ", blockers.Select((b, i) => $"{i}:{On(b, "westBlocker", "W")}{On(b, "eastBlocker", "E")}{On(b, "entryTrigger", "T")}"));
    }

    static EnemyConfig Enemy(string name, int vit, int damage, UnityEngine.Events.UnityAction onDeath)
    {
        var prefab = GameplayScene.Prefab(name, typeof(Killable), typeof(NPCStatsLoader), typeof(KillableListenerEvent));
        var listener = prefab.GetComponent<KillableListenerEvent>();
        // The prefab's Killable gets the listener, whose onDeath is wired to onDeath.
        prefab.GetComponent<Killable>().listener = listener;
        Listen(listener, "onDeath", onDeath);
        return Asset<EnemyConfig>(name, ("vit", vit), ("damage", damage), ("enemyPrefab", prefab.transform));
    }

    static void Listen(object target, string field, UnityEngine.Events.UnityAction call)
    {
        // Reads the UnityEvent from the named field of target and adds call to it.
        EngineHost.Get<UnityEngine.Events.UnityEvent>(target, field).AddListener(call);
    }

    static T Component<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        // On an active object the component has already woken before these fields are set.
        var component = go.AddComponent<T>();
        foreach (var (field, value) in fields) EngineHost.Set(component, field, value);
        return component;
    }

    static T Asset<T>(string name, params (string field, object value)[] fields) where T : ScriptableObject
    {
        // Each asset is named by name and then has its fields set in the order given.
        var asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        foreach (var (field, value) in fields) EngineHost.Set(asset, field, value);
        return asset;
    }
}
