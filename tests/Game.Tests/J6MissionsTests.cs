using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J6MissionsTests : Scene
    {
        GameplayScene scene;
        MissionList all, toDo, inProgress, done;
        Mission defeat5, defeat8, collect10;

        public J6MissionsTests()
        {
            scene = GameplayScene.Build();
            var kills = Asset<String1>("enemies", ("value", "enemies"));
            // The stats manager and both kill missions share this one String1 asset, so counted
            // kills reach exactly those two missions.
            EngineHost.Set(PlaythroughStatsManager.Instance, "enemiesKilledObjective", kills);
            defeat5 = MakeMission("Defeat5", kills, 5, 50);
            defeat8 = MakeMission("Defeat8", kills, 8, 30);
            collect10 = MakeMission("Collect10", Asset<String1>("coins", ("value", "coins")), 10, 20);
            all = Asset<MissionList>("All", ("mission", new List<Mission> { defeat5, defeat8, collect10 }));
            toDo = Asset<MissionList>("ToDo", ("mission", all.CopyMissionList()));
            inProgress = Asset<MissionList>("InProgress");
            done = Asset<MissionList>("Done");
            Make<MissionHandler>("MissionHandler", ("missionsToDo", toDo), ("missionsInProgress", inProgress),
                ("missionsDone", done), ("maxMissionsInProgress", 2));
        }

        [Fact]
        public void KillsRaiseMissionsTheDoneOneIsClaimedForCoinsAndProgressSurvivesARestart()
        {
            Run(3);
            var menu = Status(false);
            Assert.Equal(new[] { 3, 3 }, inProgress.GetMissionList().Select(m => m.GetProgress()));
            // Two more kills take Defeat5 to its goal (3 + 2 = 5), so its slot shows Done with an
            // active claim button.
            Run(2);
            menu = Status(false);
            menu.DisplayStatus();
            var slot = EngineHost.Get<MissionStatusDisplay[]>(menu, "displays")[0];
            Assert.Equal("Done", Text(slot, "progressText"));
            Assert.True(EngineHost.Get<Button>(slot, "claimButton").gameObject.activeSelf);

            // Claiming pays Defeat5's 50 coins, moves Collect10 into the freed place, and redraws
            // slot 0 as Defeat8 at 5/8.
            menu.FinishMission(0);
            Assert.Equal(50, SIS.DBManager.GetFunds("coins"));
            Assert.Equal(new[] { defeat8, collect10 }, inProgress.GetMissionList());
            Assert.Equal("5/8", Text(slot, "progressText"));

            var lists = new[] { toDo, inProgress, done };
            var serializer = Make<MissionSerializer>("MissionSerializer", ("allMissions", all), ("missionLists", lists));
            EngineHost.Frames(1);
            // Quitting saves every list. The next lines reset the missions to their authored
            // state, and the second serializer's first frame is expected to restore the saved
            // lists and progress.
            serializer.SendMessage("OnApplicationQuit");
            // A restart: the assets come back as authored and a new serializer loads the saved lists.
            foreach (var m in new[] { defeat5, defeat8, collect10 }) m.ResetProgress();
            toDo.SetMissionList(all.CopyMissionList());
            inProgress.SetMissionList(new List<Mission>());
            done.SetMissionList(new List<Mission>());
            Make<MissionSerializer>("MissionSerializer", ("allMissions", all), ("missionLists", lists));
            EngineHost.Frames(1);
            Assert.Empty(toDo.GetMissionList());
            Assert.Equal(new[] { defeat8, collect10 }, inProgress.GetMissionList());
            Assert.Equal(new[] { 5, 0 }, inProgress.GetMissionList().Select(m => m.GetProgress()));
            Assert.Equal(new[] { defeat5 }, done.GetMissionList());

            // A claim with nothing left to do frees a slot, and the freed slot is hidden with its claim button.
            Run(3);
            menu = Status(false);
            menu.DisplayStatus();
            menu.FinishMission(0);
            Assert.Equal(new[] { collect10 }, inProgress.GetMissionList());
            Assert.False(EngineHost.Get<MissionStatusDisplay[]>(menu, "displays")[1].gameObject.activeSelf);
        }

        [Fact]
        public void InGameTheRunningCountIsShownNotBankedAndBankingTwiceAddsNothing()
        {
            Run(4);
            var inGame = Status(true);
            inGame.DisplayStatus();
            var slot = EngineHost.Get<MissionStatusDisplay[]>(inGame, "displays")[0];
            // The in-game display shows the run's live count, 4 of 5, then Done after the fifth
            // kill, but offers no claim button. Defeat5's stored progress stays 0.
            Assert.Equal("4/5", Text(slot, "progressText"));
            scene.gameManager.CountEnemyKill();
            inGame.DisplayStatus();
            Assert.Equal("Done", Text(slot, "progressText"));
            Assert.False(EngineHost.Get<Button>(slot, "claimButton").gameObject.activeSelf);
            Assert.Equal(0, defeat5.GetProgress());

            // Building a menu display and then calling UpdateStatus as well leaves Defeat8 at 5,
            // the run's kill count, and not 10.
            var menu = Status(false);
            menu.UpdateStatus();
            Assert.Equal(5, defeat8.GetProgress());
        }

        void Run(int enemiesKilled)
        {
            new InitializeGame().Execute(scene.blackboard, scene.blackboard);
            for (int i = 0; i < enemiesKilled; i++) scene.gameManager.CountEnemyKill();
        }

        MissionStatus Status(bool inGame)
        {
            // Two slots are passed, so at most two in-progress missions can be drawn. The Funds
            // object gives the display somewhere to show coin changes.
            var status = Make<MissionStatus>("Missions", ("isInGameDisplay", inGame), ("missionHandler", Object.FindObjectOfType<MissionHandler>()), ("missionsInProgress", inProgress),
                ("displays", new[] { Display(), Display() }), ("shopFunds", new GameObject("Funds").AddComponent<ShopFundsHelper>()));
            EngineHost.Frames(1);
            return status;
        }

        static MissionStatusDisplay Display()
        {
            TextMeshProUGUI text(string n) => new GameObject(n).AddComponent<TextMeshProUGUI>();
            return Make<MissionStatusDisplay>("Slot", ("iconContainer", new GameObject("Icon").AddComponent<Image>()),
                ("progressTextContainer", new GameObject("Progress").transform), ("progressText", text("ProgressText")),
                ("rewardText", text("Reward")), ("objectiveText", text("Objective")), ("claimButton", new GameObject("Claim").AddComponent<Button>()));
        }

        static string Text(MissionStatusDisplay slot, string field) => EngineHost.Get<TextMeshProUGUI>(slot, field).text;

        static Mission MakeMission(string name, String1 objective, int goal, int reward) =>
            Asset<Mission>(name, ("missionType", Asset<MissionType>(name + "Type", ("objective", objective))), ("goal", goal), ("coinReward", reward));

        /// <summary>
        /// Makes a named ScriptableObject and sets each listed field by its name.
        /// </summary>
        static T Asset<T>(string name, params (string field, object value)[] fields) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            foreach (var (field, value) in fields) EngineHost.Set(asset, field, value);
            return asset;
        }
    }
}
