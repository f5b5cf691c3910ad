/*
 * Tests the mystery box reward flow. Entries pair a reward asset with an amount and a weight, and
 * configs hold lists of entries. Hidden prize views get their target component before the test
 * activates them. The first test opens the box gate, generates an in-game prize and checks that
 * its icon and formatted message reach the views and a graph blackboard. It then claims through a
 * graph task. The other tests cover when the gate answers real-world, and show that a real-world
 * box gives its first entry without paying out while in-game picks follow the weights.
 */
using System.Collections.Generic;
using DarkTonic.CoreGameKit;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.Framework;
using Subscription;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J14MysteryBoxTests : Scene
    {
        static MysteryBoxRewardEntryData Entry<T>(string id, string message, int amount, int weight) where T : MysteryBoxReward
        {
            var reward = ScriptableObject.CreateInstance<T>();
            (reward.id, reward.message, reward.icon) = (id, message, Sprite.Create(new Texture2D(1, 1), new Rect(), Vector2.zero));
            return new MysteryBoxRewardEntryData { rewardConfig = reward, amount = amount, weight = weight };
        }

        static MysteryBoxRewardConfig Config(params MysteryBoxRewardEntryData[] entries)
        {
            var config = ScriptableObject.CreateInstance<MysteryBoxRewardConfig>();
            config.rewards = new List<MysteryBoxRewardEntryData>(entries);
            return config;
        }

        /// <summary>
        /// The field is set while the object is inactive, so it is already in place when the
        /// component starts up on activation.
        /// </summary>
        static T Hidden<T>(string name, string field, object value) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var c = go.AddComponent<T>();
            EngineHost.Set(c, field, value);
            return c;
        }

        static int World(string name) { return WorldVariableTracker.GetWorldVariable(name).CurrentIntValue; }

        [Fact]
        public void TheBoxPicksAWeightedPrizeShowsItAndClaimingItRaisesItsVariableOnce()
        {
            Make<WorldVariable>("Coins", ("startingValue", 100));
            Make<WorldVariable>("Gems", ("startingValue", 2));
            // Coins carry weight 3 and gems weight 1; "{0}" in the message is filled with the
            // amount, so "You won {0} coins" shows as "You won 50 coins".
            var coins = Entry<InGameCurrencyReward>("Coins", "You won {0} coins", 50, 3);
            var gems = Entry<InGameCurrencyReward>("Gems", "You won {0} gems", 5, 1);
            var box = Make<MysteryBoxRewardGenerator>("MysteryBox", ("inGameconfig", Config(coins, gems)));
            var prizes = Make<PrizeManager>("PrizeManager");
            var icon = Hidden<PrizeIconInit>("PrizeIcon", "image", new GameObject("Icon").AddComponent<Image>());
            var text = Hidden<PrizeMessageInit>("PrizeText", "textMesh", new GameObject("Text").AddComponent<TextMeshProUGUI>());
            var graph = Make<GraphOwner>("BoxGraph");
            var check = new CheckRewardEvent { icon = new BBParameter<Sprite> { name = "icon" },
                messageText = new BBParameter<string> { name = "text" }, claimAction = new BBParameter<UnityAction> { name = "claim" } };
            // Before any prize is generated, the condition is false.
            Assert.False(check.CheckCondition(graph, graph.blackboard));

            var fsm = Make<PlayMakerFSM>("BoxFSM");
            fsm.Enter(new OpenMysteryBoxGate { isRealWorldEvent = FsmEvent.GetFsmEvent("REAL"), isInGameEvent = FsmEvent.GetFsmEvent("INGAME") });
            // With the server's defaults, the gate answers in-game after one frame.
            EngineHost.Frames();
            Assert.Equal("INGAME", fsm.Fsm.LastEvent.Name);
            fsm.Enter(new GenerateInGameReward { mysteryBoxRewardGenerator = box.gameObject });

            var won = prizes.currentPrizeData;
            Assert.True(won == coins || won == gems);
            // Now that a prize is current, the condition holds and writes icon, text and a claim
            // action into the blackboard read below.
            Assert.True(check.CheckCondition());
            // Activation makes the prize views pick up the current prize's icon and message.
            icon.gameObject.SetActive(true);
            text.gameObject.SetActive(true);
            var shown = won == coins ? "You won 50 coins" : "You won 5 gems";
            Assert.Equal((won.Icon, shown), (EngineHost.Get<Image>(icon, "image").sprite, EngineHost.Get<TextMeshProUGUI>(text, "textMesh").text));
            Assert.Equal((won.Icon, shown), (graph.blackboard.GetValue<Sprite>("icon"), graph.blackboard.GetValue<string>("text")));

            // The task reads the claim action from the same blackboard key "claim" written by the
            // condition.
            Assert.Equal(Status.Success, new ClaimRewardTask { claimAction = new BBParameter<UnityAction> { name = "claim" } }.Execute(graph, graph.blackboard));
            // Claiming adds the amount once to the variable named by the entry's id: 100 + 50 =
            // 150 coins, or 2 + 5 = 7 gems, with the other unchanged.
            Assert.Equal(won == coins ? (150, 2) : (100, 7), (World("Coins"), World("Gems")));
        }

        [Fact]
        public void TheGateIsRealWorldOnlyWhenTheServerSaysSoOrForcedAfterASuccessfulCall()
        {
            var fsm = Make<PlayMakerFSM>("BoxFSM");
            string Gate(bool force)
            {
                // Each call enters a fresh gate, waits one frame for the server and returns the
                // event name.
                fsm.Enter(new OpenMysteryBoxGate { isRealWorldEvent = FsmEvent.GetFsmEvent("REAL"), isInGameEvent = FsmEvent.GetFsmEvent("INGAME"), forceRealWorld = force });
                EngineHost.Frames();
                return fsm.Fsm.LastEvent.Name;
            }
            Assert.Equal("INGAME", Gate(false));
            Assert.Equal("REAL", Gate(true));
            SubscriptionServer.Current.FailNextWith = "Not registered";
            // Forcing is not enough when the server call fails: the gate falls back to in-game.
            Assert.Equal("INGAME", Gate(true));
            SubscriptionServer.Current.RealWorldReward = true;
            // When the server itself reports a real-world reward, forcing is not needed.
            Assert.Equal("REAL", Gate(false));
        }

        [Fact]
        public void ARealWorldBoxGivesItsFirstEntryThatClaimsNothingAndInGamePicksFollowWeights()
        {
            Make<WorldVariable>("Coins", ("startingValue", 100));
            var phone = Entry<RealWorldReward>("Coins", "A phone {0}", 50, 1);
            // The phone entry has weight 1 against the car's 9, yet it is the one given, so
            // real-world boxes take the first entry.
            var box = Make<MysteryBoxRewardGenerator>("MysteryBox", ("realWorldconfig", Config(phone, Entry<RealWorldReward>("Coins", "A car", 1, 9))));
            var prizes = Make<PrizeManager>("PrizeManager");
            Make<PlayMakerFSM>("BoxFSM").Enter(new GenerateRealWorldReward { mysteryBoxRewardGenerator = box.gameObject });
            Assert.Same(phone, prizes.currentPrizeData);
            // The message comes back unformatted, with "{0}" still in it.
            Assert.Equal("A phone {0}", prizes.GetPrizeMessage());
            prizes.ClaimPrize();
            // Claiming a real-world prize leaves Coins at 100, even though the entry's id is Coins
            // and its amount is 50.
            Assert.Equal(100, World("Coins"));

            var coins = Entry<InGameCurrencyReward>("Coins", "{0}", 50, 3);
            var config = Config(coins, Entry<InGameCurrencyReward>("Gems", "{0}", 5, 1));
            // A fixed seed makes the 400 draws the same on every run.
            Random.InitState(14);
            int coinPicks = 0;
            for (int i = 0; i < 400; i++) if (config.GetReward() == coins) coinPicks++;
            // Weight 3 out of 4 predicts 300 coin picks in 400; the range allows 40 either way.
            Assert.InRange(coinPicks, 260, 340);
        }
    }
}
