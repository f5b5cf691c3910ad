/*
 * Exercises the character training screen, with hours simulated by shifting UnbiasedTime. The
 * constructor clears notifications and sets 250 coins and 5 gems. Screen builds the hero, two
 * training cards that refer to each other, the handler and CharacterTraining, waits a frame and
 * calls Init. Confirm runs the purchase the scene's confirmation graph would and then presses
 * confirm. Restart destroys every object, so what survives between screens is what the training
 * code saved.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DoozyUI;
using GarleLin;
using HutongGames.PlayMaker;
using plyGame;
using plyGame.Data;
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J7TrainingTests : Scene
    {
        CharacterTraining training; TrainingDisplay card;
        public J7TrainingTests() { UIManager.Notifications.Clear(); DBManager.SetFunds("coins", 250); DBManager.SetFunds("gems", 5); }

        static T Ui<T>() where T : Component { return new GameObject().AddComponent<T>(); }
        static Button Btn() { var b = Ui<Button>(); Ui<TextMeshProUGUI>().transform.SetParent(b.transform); return b; }
        /// <summary>
        /// Each attribute has a start value and a per-level step, and the class's currLevel decides
        /// the value read.
        /// </summary>
        static ActorAttribute Att(string id, float start, float per) { return new ActorAttribute(new ActorAttributeDef { ident = id, startValue = start, perLevel = per }); }

        // A hero whose training takes an hour per rank (att_train_drtn 3600 at rank 2).
        static Actor Hero(string name, int level)
        {
            var cls = new ActorClass { currLevel = level };
            EngineHost.Set(cls, "attributeList", new List<ActorAttribute> { Att("att_train_drtn", 0, 3600), Att("cost_train", 100, 100), Att("health", 5000, 5000), Att("skillDamage", 100, 100) });
            return Make<Actor>(name, ("actorClass", cls));
        }

        static TrainingDisplay Card(int type)
        {
            var c = Make<TrainingDisplay>("Card", ("costContainer", Ui<Image>()), ("portrait", Ui<Image>()), ("statusBar", Ui<UltimateStatusBar>()), ("trainButton", Btn()),
                ("skipButton", Btn()), ("displayType", Enum.ToObject(typeof(TrainingDisplay).GetNestedType("DisplayType", BindingFlags.NonPublic), type)));
            foreach (var text in new[] { "durationText", "rankText", "costText" }) EngineHost.Set(c, text, Ui<TextMeshProUGUI>());
            return c;
        }

        // The training screen as the scene holds it; Init is its opening event.
        Actor Screen(int level)
        {
            var tristan = Hero("Tristan", level);
            var (malia, other) = (Hero("Malia", 1), Card(1));
            card = Card(0);
            // Each card holds the other, so the two heroes' cards can reach each other.
            EngineHost.Set(card, "otherDisplay", other);
            EngineHost.Set(other, "otherDisplay", card);
            var handler = Make<TrainingHandler>("Handler", ("maliaDisplay", other), ("tristanDisplay", card));
            training = Make<CharacterTraining>("Training", ("trainingHandler", handler), ("tristan", tristan), ("malia", malia), ("onFinishTraining", new UnityEvent()));
            EngineHost.Frames(1);
            training.Init();
            return tristan;
        }

        // The confirmation's graph: buys the product named under SHOP_TRAINING, then presses confirm.
        static bool Confirm(bool skip = false)
        {
            var buy = new PurchaseProductAction { productId = PlayerPrefs.GetString("SHOP_TRAINING"), successEvent = FsmEvent.GetFsmEvent("Y"), failedEvent = FsmEvent.GetFsmEvent("N") };
            Make<PlayMakerFSM>("Graph").Enter(buy);
            // If the purchase does not end in the Y event, the confirm button is never pressed and
            // false is returned.
            if (buy.Fsm.LastEvent.Name != "Y") return false;
            var button = Make<TrainingConfirmation>("Okay");
            if (skip) button.ConfirmTrainingSkip(); else button.ConfirmTraining();
            return true;
        }

        static string Shown() { var n = UIManager.Notifications[UIManager.Notifications.Count - 1]; return n.title + " " + n.message; }
        static void Restart() { foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>()) UnityEngine.Object.DestroyImmediate(go); }

        [Fact]
        public void TrainingFinishesAfterARestartAnHourLaterAndTheRankIsSaved()
        {
            Screen(2);
            training.AttemptTristanTraining();
            // At rank 2 the prompt asks for 200 coins, and confirming leaves 250 - 200 = 50.
            // PlayerPrefs records Tristan as the hero in training.
            Assert.Equal("Train Tristan? Spend 200 <sprite=\"grid\" index=0> ?", Shown());
            Assert.True(Confirm());
            Assert.Equal((50, "Tristan"), (DBManager.GetFunds("coins"), PlayerPrefs.GetString(LaLunaPlayerPrefKeys.TrainingCharacter)));

            Restart();
            // A restart before the hour passes keeps rank 2. After UnbiasedTime moves forward by
            // an hour, a fresh screen shows rank 3.
            Assert.Equal(2, Screen(2).actorClass.currLevel);
            Restart();
            UnbiasedTime.Instance.Shift(TimeSpan.FromHours(1));
            Assert.Equal(3, Screen(2).actorClass.currLevel);
            Restart();
            var tristan = Screen(2);
            // Reloading the session after another restart still gives rank 3, so the new rank has
            // been stored.
            GameGlobal.LoadGameSession();
            Assert.Equal(3, tristan.actorClass.currLevel);
        }

        [Fact]
        public void TheCountdownShowsTimeLeftAndSkipCostsEachStartedHour()
        {
            DBManager.SetFunds("coins", 300);
            var tristan = Screen(3);
            // Skipping when nothing is training shows no prompt.
            training.AttemptSkipTrainingTristan();
            Assert.Empty(UIManager.Notifications);
            training.AttemptTristanTraining();
            Confirm();
            UnbiasedTime.Instance.Shift(TimeSpan.FromMinutes(50));
            EngineHost.Seconds(1.1f);
            // A rank-3 training is expected to last 120 minutes. After 50 minutes and about a
            // second, 70 minutes remain, and the status bar fill is 70/120.
            Assert.Equal(70, TimeUtility.RemainingTime().TotalMinutes, 0);
            Assert.Equal(70 / 120f, EngineHost.Get<UltimateStatusBar>(card, "statusBar").GetFill(), 3);
            training.AttemptMaliaTraining();
            Assert.Single(UIManager.Notifications);
            // Seventy minutes remaining span two started hours, so the skip costs 2 gems.
            // Confirming the skip leaves 5 - 2 = 3 gems and raises the rank to 4.
            Assert.Equal("SKIP\n<sprite=\"grid\" index=1> 2", EngineHost.Get<Button>(card, "skipButton").GetComponentInChildren<TextMeshProUGUI>().text);
            training.AttemptSkipTrainingTristan();
            Assert.Equal("Skip training? Spend 2 <sprite=\"grid\" index=1> ?", Shown());
            Assert.True(Confirm(skip: true));
            Assert.Equal((4, 3), (tristan.actorClass.currLevel, DBManager.GetFunds("gems")));
        }

        [Fact]
        public void StatBarsShowTheRankAndTheNextRank()
        {
            var (hero, health, skill) = (Hero("Tristan", 2), Ui<UltimateStatusBar>(), Ui<UltimateStatusBar>());
            Make<StatsDisplayTraining>("Panel", ("healthBar", health), ("skillBar", skill), ("currentStatsId", "now"), ("projectedStatsId", "next"), ("actor", hero)).RefreshStatsDisplay();
            EngineHost.Frames(1);
            // Both attributes start at one per-level step, so the health and skill bars show the
            // same fractions: 0.2 for the current rank and 0.3 for the next. Drawing the projected
            // rank leaves the hero's level at 2.
            Assert.Equal((0.2f, 0.3f, 0.2f, 0.3f, 2), (health.GetFill("now"), health.GetFill("next"), skill.GetFill("now"), skill.GetFill("next"), hero.actorClass.currLevel));
        }
    }
}
