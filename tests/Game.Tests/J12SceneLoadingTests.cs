/*
 * Drives level scene loading and the loading screen's tips through their public actions. The first
 * test loads a level whose configuration entry names two extra scenes. It records the loader's
 * progress callbacks and the bar's fill on each frame. It then loads another level and checks that
 * the extra scenes leave with the old ones. The loader, screen, bar and FSM are kept across loads
 * with DontDestroyOnLoad. The second test runs a tips spawner with a one-second cooldown and a
 * two-second duration, and checks when its label is filled and left empty.
 */
using System.Collections.Generic;
using System.Linq;
using GarleLin;
using HutongGames.PlayMaker;
using MadLevelManager;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class J12SceneLoadingTests : Scene
    {
        /// <summary>
        /// Returns scene names in SceneManager's index order, from 0 to sceneCount - 1.
        /// </summary>
        static string[] Loaded() { return Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray(); }

        [Fact]
        public void LevelLoadsWithItsAdditiveGroupThenTheNextReplacesIt()
        {
            // A level whose arguments name its additive group, as the level configuration holds it.
            var config = MadLevelConfiguration.GetActive();
            // Arena is expected to load as Arena plus ArenaHUD and ArenaSky, in that order, with
            // Arena active.
            config.AddLevel("Arena", "Arena", MadLevel.Type.Level, "World 9", "Arena Extras", "ArenaHUD", "ArenaSky");
            config.AddLevel("ArenaHUD", "ArenaHUD", MadLevel.Type.Other, "Arena Extras");
            config.AddLevel("ArenaSky", "ArenaSky", MadLevel.Type.Other, "Arena Extras");
            // Only ArenaHUD gets a builder that creates a HUD object, so finding or not finding
            // HUD shows whether that additive scene is present.
            SceneManager.Builders["ArenaHUD"] = () => new GameObject("HUD");

            // The persistent loading object, with its FSM and the loading screen's bar.
            var loader = Make<MadSceneLoader>("SceneLoader");
            // Objects without DontDestroyOnLoad are destroyed when a single-mode load replaces the
            // scenes, which would remove the loader partway through.
            Object.DontDestroyOnLoad(loader.gameObject);
            Object.DontDestroyOnLoad(Make<MadLevelLoadingScreen>("LoadingScreen").gameObject);
            var bar = Make<MadSprite>("Bar");
            bar.gameObject.AddComponent<MadLevelLoadingBar>();
            Object.DontDestroyOnLoad(bar.gameObject);
            var fsm = Make<PlayMakerFSM>("FSM");
            Object.DontDestroyOnLoad(fsm.gameObject);
            var progress = new List<float>();
            var fills = new List<float>();
            int loadedCount = 0;
            loader.OnProgressChanged.AddListener(progress.Add);
            loader.OnSceneLoaded.AddListener(() => loadedCount++);
            // One frame lets the new components run their start-up before the load action is
            // entered.
            EngineHost.Frames(1);

            var loaded = FsmEvent.GetFsmEvent("LOADED");
            var load = new MadLoadSceneAction { sceneLoader = loader.gameObject, levelName = "Arena", loadedEvent = loaded };
            fsm.Enter(load);
            // The bar fill is sampled after each of six frames, giving one more sample than there
            // are progress callbacks.
            for (int i = 0; i < 6; i++) { EngineHost.Frames(1); fills.Add(bar.fillValue); }

            // Progress is rounded to whole numbers; fills are rounded to one decimal through f *
            // 10, so for example 0.34 becomes 0.3.
            Assert.Equal(new[] { 10f, 10f, 40f, 70f, 100f }, progress.Select(p => Mathf.Round(p)));
            Assert.Equal(new[] { 0f, 0.3f, 0.6f, 0.9f, 1f, 1f }, fills.Select(f => Mathf.Round(f * 10) / 10));
            // Three scenes load, yet OnSceneLoaded fires once, and the FSM gets its LOADED event.
            Assert.Equal(1, loadedCount);
            Assert.Equal(loaded, fsm.Fsm.LastEvent);
            Assert.True(load.Finished);
            Assert.Equal(new[] { "Arena", "ArenaHUD", "ArenaSky" }, Loaded());
            Assert.Equal("Arena", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("HUD"));

            // The next level through MadLoadLevel: the Arena group goes with the old scenes.
            fsm.Enter(new MadLoadLevel { levelName = "Level 1" });
            EngineHost.Frames(5);
            // Level 1 is not added in this test; the shown result is its two scenes replacing all
            // three Arena scenes.
            Assert.Equal(new[] { "Gameplay", "GameplayUI" }, Loaded());
            Assert.Null(GameObject.Find("HUD"));
            Assert.Equal("Arena", MadLevel.lastPlayedLevelName);
            // The count stays 1, so this load does not raise the loader's OnSceneLoaded.
            Assert.Equal(1, loadedCount);
        }

        static TipsConfig Tips(int first, int second)
        {
            var config = ScriptableObject.CreateInstance<TipsConfig>();
            // The tip holds a literal backslash followed by n, and NewLineAdapter is expected to
            // turn it into a real line break. With Tips(1, 0) the second tip has weight zero, and
            // the test expects the first tip every time.
            config.tips = new List<TipsElement> { new TipsElement { Tip = "Dodge\\nthen strike", Weight = first }, new TipsElement { Tip = "Upgrade", Weight = second } };
            return config;
        }

        [Fact]
        public void ATipComesUpAndChangesOnTheTimer()
        {
            var label = Make<TextMeshProUGUI>("Tip");
            var spawned = new TipsSpawner.SpawnEvent();
            spawned.AddListener(Make<NewLineAdapter>("Adapter", ("textMesh", label)).Adapt);
            int despawned = 0;
            // startOnAwake puts a tip on the label as soon as the spawner is created, before any
            // time passes.
            var spawner = Make<TipsSpawner>("Tips", ("config", Tips(1, 0)), ("cooldown", 1f), ("duration", 2f), ("startOnAwake", true), ("OnSpawned", spawned));
            spawner.OnDespawned.AddListener(() => despawned++);
            Assert.Equal("Dodge\nthen strike", label.text);

            // Clearing the label lets the later checks tell whether a new tip was written.
            label.text = "";
            // 2.1 seconds passes the 2-second duration, so one despawn has happened and nothing
            // has refilled the label yet.
            EngineHost.Seconds(2.1f);
            Assert.Equal(1, despawned);
            Assert.Equal("", label.text);
            // The 1-second cooldown then brings the tip back.
            EngineHost.Seconds(1f);
            Assert.Equal("Dodge\nthen strike", label.text);

            // ForceEnd counts as the second despawn, and no tip reappears in the following five
            // seconds.
            spawner.ForceEnd();
            label.text = "";
            EngineHost.Seconds(5f);
            Assert.Equal(2, despawned);
            Assert.Equal("", label.text);
        }
    }
}
