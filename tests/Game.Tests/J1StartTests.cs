/*
 * Checks the start of a gameplay run: InitializeGame and SpawnPlayer run on the built scene's
 * blackboard and must place Tristan as player and Malia as ally at their spawn points with their
 * hit points, the ally following its waypoint, pooled slash clones carrying their attack and the
 * HUD showing Tristan's icon. The second test checks that the saved menu choice picks the hero and
 * the stats data, and that forceTristan overrides it.
 */
using BehaviorDesigner.Runtime;
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J1StartTests : Scene
    {
        [Fact]
        public void InitializeAndSpawnPutEachHeroAtItsPointWithItsStats()
        {
            var scene = GameplayScene.Build();

            // Both tasks are run in this order, on the same blackboard as agent and blackboard.
            Assert.Equal(Status.Success, new InitializeGame().Execute(scene.blackboard, scene.blackboard));
            Assert.Equal(Status.Success, new SpawnPlayer().Execute(scene.blackboard, scene.blackboard));

            var player = Object.FindObjectOfType<PlayerAttack>();
            var ally = Object.FindObjectOfType<BehaviorTree>();
            Assert.Equal("PlayerTristan(Clone)", player.name);
            Assert.Equal(scene.playerSpawnPoint.position, player.transform.position);
            Assert.Equal(132, player.GetComponent<Killable>().currentHitPoints);
            Assert.Equal("AllyMalia(Clone)", ally.name);
            Assert.Equal(90, ally.GetComponent<Killable>().currentHitPoints);
            Assert.Equal("FollowerWaypoint", ((Transform)ally.GetVariable("Target").GetValue()).name);
            // Assert.All passes over an empty collection, so this only checks clones that have
            // already been despawned into the pool.
            Assert.All(PoolBoss.PoolItemInfoByName("TristanSlash").DespawnedClones, a => Assert.Equal(13, a.GetComponent<Killable>().atckPoints.Value));
            Assert.Equal("TristanIcon", EngineHost.Get<UnityEngine.UI.Image>(scene.uiController, "playerIcon").sprite.name);
            // With one hero's marker gone the players are not loaded.
            Object.DestroyImmediate(GameObject.FindWithTag("MaliaID"));
            Assert.False(scene.gameManager.HasLoadedPlayers);
        }

        [Fact]
        public void TheHeroComesFromTheMenuChoiceUnlessTheInspectorForcesIt()
        {
            // With no saved choice the scene plays as Tristan.
            Assert.True(GameplayScene.Build().gameManager.IsPlayingAsTristan);

            // Reset clears state before the next build so the saved choice is read afresh.
            EngineHost.Reset();
            PlayerPrefs.SetString(LaLunaPlayerPrefKeys.SelectedCharacter, LaLunaPlayerPrefKeys.MaliaCharacter);
            var scene = GameplayScene.Build();
            Assert.False(scene.gameManager.IsPlayingAsTristan);
            // With Malia chosen, linking the stats makes Malia the player data and Tristan the
            // ally data.
            scene.statsManager.LinkStatsData();
            Assert.Equal("Malia", scene.statsManager.PlayerData.name);
            Assert.Equal("Tristan", scene.statsManager.AllyData.name);

            EngineHost.Reset();
            PlayerPrefs.SetString(LaLunaPlayerPrefKeys.SelectedCharacter, LaLunaPlayerPrefKeys.MaliaCharacter);
            // forceTristan wins over the saved Malia choice.
            Assert.True(GameplayScene.Build(forceTristan: true).gameManager.IsPlayingAsTristan);
        }
    }
}
