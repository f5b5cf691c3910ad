/*
 * Drives the end-of-run results screen on a gameplay scene built with its results UI. Kills and
 * coins feed a score that UpdateGameScore writes to the results texts. TweenResultVariableAction
 * runs inside a PlayMaker FSM and counts a value up over time. The tests also cover time tracking,
 * pause listeners, the analytics event and star display.
 */
using System.Linq;
using DarkTonic.CoreGameKit;
using DoozyUI;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.Framework;
using SA.AndroidNative.Firebase;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J5ResultsTests : Scene
    {
        [Fact]
        public void TheRunEndsWithItsScoreCountedUpAndSent()
        {
            var scene = GameplayScene.Build();
            var results = Results.Build(scene, 2);
            // Twelve kills and 10 + 20 coins give texts of 12 and 30, and a score of 42, the sum
            // of the two.
            for (int i = 0; i < 12; i++) scene.gameManager.CountEnemyKill();
            scene.gameManager.CountCoinsEarned(10);
            scene.gameManager.CountCoinsEarned(20);

            Assert.Equal(Status.Success, new UpdateGameScore().Execute(scene.blackboard, scene.blackboard));
            Assert.Equal(("42", "12", "30"), (results.data.score.text, results.data.killed.text, results.data.coins.text));

            var counted = EngineHost.Get<TextMeshProUGUI>(results.counter, "textMesh");
            // The count-up reaches 15 of 30 at 0.5 seconds, about halfway. No event is sent until
            // it ends after roughly a second, and then COUNTED is sent.
            results.fsm.Enter(new TweenResultVariableAction { resultVariableTweener = results.counter.gameObject, onCompleteEvent = FsmEvent.GetFsmEvent("COUNTED") });
            EngineHost.Seconds(0.5f);
            Assert.Equal("Score 15", counted.text);
            Assert.Empty(results.fsm.Fsm.SentEvents);
            EngineHost.Seconds(0.6f);
            Assert.Equal("Score 30", counted.text);
            Assert.Equal("COUNTED", results.fsm.Fsm.LastEvent.Name);
            // With no complete event the action itself finishes when the count-up ends.
            var plain = new TweenResultVariableAction { resultVariableTweener = results.counter.gameObject };
            results.fsm.Enter(plain);
            Assert.False(plain.Finished);
            EngineHost.Seconds(1.1f);
            Assert.True(plain.Finished);

            // The first time tracked in a session starts from that call.
            var track = new TrackTime { totalGameTime = 0f };
            // A fresh TrackTime starting from 0 yields a total under one second on its first call.
            track.Execute(scene.blackboard, scene.blackboard);
            Assert.InRange(track.totalGameTime.value, 0f, 1f);

            // A listener switched off and on again still hears the pause.
            var listener = Object.FindObjectOfType<PauseEventListener>();
            listener.enabled = false;
            listener.enabled = true;
            results.pauseEvents.Pause();
            Assert.Equal(new[] { "GAME_PAUSE" }, results.heard);

            Analytics.Logged.Clear();
            // The logged event carries the given game time of 75 unchanged, along with the player
            // and score fields.
            new FirebaseResultsTrack { totalGameTime = 75f }.Execute(scene.blackboard, scene.blackboard);
            var (name, stats) = Analytics.Logged.Single();
            Assert.Equal("playthrough_stats", name);
            Assert.Equal(("tristan", 30, 75f), (stats["player"], stats["score"], stats["game_time"]));
        }

        [Fact]
        public void TheStarAtIndexIShowsFromIPlusOneStarsAndAHiddenStarStillEndsItsStep()
        {
            // Build is given 2 here. Index 1 is expected to show, while index 2 stays hidden until
            // Stars_Earned becomes 3.
            var results = Results.Build(GameplayScene.Build(), 2);
            var events = results.fsm.Fsm.SentEvents;
            var done = FsmEvent.GetFsmEvent("STAR_DONE");

            results.fsm.Enter(new ShowResultStarAction { starTweener = results.stars[1].gameObject, onCompleteEvent = done });
            Assert.True(UIManager.IsVisible("Star1"));
            Assert.Empty(events);
            EngineHost.Seconds(0.6f);
            // A shown star sends its complete event only when its tween ends, 0.6 seconds later.
            Assert.Single(events);

            results.fsm.Enter(new ShowResultStarAction { starTweener = results.stars[2].gameObject, onCompleteEvent = done });
            Assert.False(UIManager.IsVisible("Star2"));
            // A hidden star sends its complete event at once, so the sequence continues with no
            // delay.
            Assert.Equal(2, events.Count);

            WorldVariableTracker.GetWorldVariable("Stars_Earned").CurrentIntValue = 3;
            results.stars[2].Show();
            Assert.True(UIManager.IsVisible("Star2"));
        }
    }
}
