/*
 * Checks the sector and wave flow: the NodeCanvas tasks run on the scene blackboard to spawn waves
 * at sector spawn points, count deaths toward wave and sector completion, trim difficulty bags and
 * wrap sector indices over three sectors. Enemies are found through their NPCStatsLoader and
 * checked against the hit points in Vit. Time is advanced to see waves spawn, and enemies are
 * killed by dealing damage equal to their current hit points.
 */
using System.Collections.Generic;
using System.Linq;
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using StatsLoading;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class J2SectorTests : Scene
    {
        /// <summary>
        /// Expected starting hit points by clone name.
        /// </summary>
        static readonly Dictionary<string, int> Vit = new Dictionary<string, int> { ["Bat(Clone)"] = 12, ["Ghoul(Clone)"] = 30, ["Wraith(Clone)"] = 60 };

        static Killable[] Enemies() { return Object.FindObjectsOfType<NPCStatsLoader>().Select(e => e.GetComponent<Killable>()).ToArray(); }

        [Fact]
        public void ASectorsWavesSpawnOverTimeAndEachDeathProgressesToTheSectorsEnd()
        {
            var scene = GameplayScene.Build();
            var manager = SectorRun.Build(scene);
            var sectorsCompleted = 0;
            EngineHost.Get<UnityEvent>(manager, "onSectorCompleted").AddListener(() => sectorsCompleted++);
            var bb = scene.blackboard;
            // The flow runs RefreshSector, then LoadWave, then CreateWave for sector 0.
            new RefreshSector().Execute(bb, bb);
            new LoadWave().Execute(bb, bb);
            new CreateWave { currentSector = 0 }.Execute(bb, bb);

            for (int wave = 1; wave <= 2; wave++)
            {
                // One enemy is out at 0.7 s and all three by 2.0 s in each wave.
                EngineHost.Seconds(0.7f);
                Assert.Single(Enemies());
                EngineHost.Seconds(1.3f);
                var enemies = Enemies();
                Assert.Equal(3, enemies.Length);
                // Sector 0's waves come at the spawn points of sector 1 (x = 17), the only ones switched on.
                Assert.All(enemies, e => Assert.Equal(17f, e.transform.position.x));
                Assert.All(enemies, e => Assert.Equal(Vit[e.name], e.currentHitPoints));
                foreach (var enemy in enemies)
                {
                    // The wave flag is false before every kill in both waves, including the first
                    // kill of wave 2.
                    Assert.False(bb.GetValue<bool>("isWaveCompleted"));
                    enemy.TakeDamage(enemy.currentHitPoints);
                }
                Assert.Empty(Enemies());
            }
            // After the second wave is cleared the wave is marked completed and the sector event
            // has fired once.
            Assert.True(bb.GetValue<bool>("isWaveCompleted"));
            Assert.Equal(1, sectorsCompleted);
        }

        [Fact]
        public void DifficultyBagsAreTrimmedToTheirMaximumAndTheLastBagRepeats()
        {
            EnemyWaveSetBag Bag(int sets, int max)
            {
                var bag = ScriptableObject.CreateInstance<EnemyWaveSetBag>();
                bag.MaxAmountFromBag = max;
                bag.EnemyWaveSets = Enumerable.Range(0, sets).Select(_ => ScriptableObject.CreateInstance<EnemyWaveSet>()).ToList();
                return bag;
            }
            var config = ScriptableObject.CreateInstance<LevelWaveConfig>();
            // Loads give 3 (five sets trimmed to 3), 5 (a maximum of 0 leaves all five), 2 (only
            // two sets under a maximum of 5) and 2 again, as the last bag repeats.
            config.LevelWaveList = new List<EnemyWaveSetBag> { Bag(5, 3), Bag(5, 0), Bag(2, 5) };
            var manager = Make<SpawnManager>("SpawnManager", ("levelWaveConfig", config));
            EngineHost.Frames(1);

            var sizes = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                new LoadWave().Execute(manager);
                var bag = EngineHost.Get<List<EnemyWaveSet>>(manager, "currentEnemyWaveSetBag");
                // Each loaded bag holds no set twice.
                Assert.Equal(bag.Count, bag.Distinct().Count());
                sizes.Add(bag.Count);
            }
            Assert.Equal(new[] { 3, 5, 2, 2 }, sizes);
        }

        [Fact]
        public void SectorIndicesWrapAroundAfterTheThird()
        {
            var scene = GameplayScene.Build();
            SectorRun.Build(scene);
            var bb = scene.blackboard;
            var controller = MonoSingleton<SectorController>.Instance;
            var points = EngineHost.Get<Transform[]>(controller, "sectorSpawnPoints");
            // Reads the named GameObject field of a sector's blocker and reports whether it is
            // active.
            bool On(int sector, string part) { return EngineHost.Get<GameObject>(EngineHost.Get<SectorBlocker[]>(controller, "sectorBlockers")[sector], part).activeSelf; }
            new RefreshSector().Execute(bb, bb);

            // With no wave set chosen yet nothing spawns, and the graph is told to move to the next difficulty.
            var create = new CreateWave { currentSector = 2 };
            create.Execute(bb, bb);
            // Sector 2 switches on points[0]: the spawn points used are those of the next sector
            // modulo 3, (2 + 1) % 3 = 0.
            Assert.True(points[0].gameObject.activeSelf);
            Assert.Contains("next_difficulty", create.SentEvents);

            // Sector 2 with offset 1 acts on blocker (2 + 1) % 3 = 0: both walls on and the entry
            // trigger off.
            new LockSector { currentSector = 2, sectorOffset = 1 }.Execute(bb, bb);
            Assert.True(On(0, "westBlocker") && On(0, "eastBlocker") && !On(0, "entryTrigger"));

            new StartPlaying { currentSector = 5 }.Execute(bb, bb);
            new CreateWave { currentSector = 4 }.Execute(bb, bb);  // the wave flow switches sector 2's spawn points on
            // Sector 4 gives points (4 + 1) % 3 = 2.
            Assert.True(points[2].gameObject.activeSelf);
            new FinishWave { currentSector = 5 }.Execute(bb, bb);
            // Finishing sector 5 acts on index 5 % 3 = 2: the west wall stays on, the east wall
            // opens and the spawn points switch off.
            Assert.True(On(2, "westBlocker") && !On(2, "eastBlocker") && !points[2].gameObject.activeSelf);

            new ShowAreaLabel { currentSector = 5 }.Execute(bb, bb);
            Assert.Equal("Level 2", EngineHost.Get<TMPro.TextMeshProUGUI>(scene.uiController, "areaProgressTextContainer").text);
            // 5 % 3 = 2 matches targetValue 2, while 4 % 3 = 1 does not.
            Assert.True(new GameConditionSector { currentSector = 5, sectorMultiple = 3, targetValue = 2 }.CheckCondition(bb, bb));
            Assert.False(new GameConditionSector { currentSector = 4, sectorMultiple = 3, targetValue = 2 }.CheckCondition(bb, bb));
        }
    }
}
