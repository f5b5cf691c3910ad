/*
 * Checks that scores submitted from a world variable come back as leaderboard rows in rank order
 * with the player's row marked, and that UniRate prompting and its PlayMaker actions follow their
 * settings. Submit sets the current player and the "Score" world variable before each submit task,
 * then restores the player "me". Open builds an inactive row template with four child widgets and
 * its colours, starts the scroll list for a frame, appends any extra scores to the board and
 * raises Google Play's scores-loaded event. Colours are distinct so each row's text and panel
 * colours can be told apart.
 */
using System.Linq;
using DarkTonic.CoreGameKit;
using frame8.ScrollRectItemsAdapter.IncrementalItemFetchExample;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.Framework;
using Subscription;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J18LeaderboardTests : Scene
    {
        static readonly Color Mine = Color.yellow, Other = Color.white, Odd = Color.gray, Even = Color.black;
        static string Board { get { return SubscriptionSettings.Instance.LeaderboardId; } }

        // The leaderboard screen: its row prefab and list, started; then Google Play's answer arrives with extra scores.
        static LeaderboardItem[] Open(params GPScore[] extra)
        {
            var row = new GameObject("Row");
            // The row stays inactive as a template for the list to copy.
            row.SetActive(false);
            var item = row.AddComponent<LeaderboardItem>();
            T Child<T>(string name) where T : Component { var c = new GameObject(name).AddComponent<T>(); c.transform.SetParent(row.transform); return c; }
            (item.rankText, item.nameText, item.scoreText, item.panelImage) = (Child<TextMeshProUGUI>("Rank"), Child<TextMeshProUGUI>("Name"), Child<TextMeshProUGUI>("Score"), Child<Image>("Panel"));
            // The four colour fields are private and set by name.
            foreach (var (f, c) in new[] { ("mineTextColor", Mine), ("otherTextColor", Other), ("oddPanelColor", Odd), ("evenPanelColor", Even) }) EngineHost.Set(item, f, c);
            var list = Make<LeaderboardScrollRect>("Leaderboard", ("_Params", new LeaderboardParams { itemPrefab = (RectTransform)row.transform, preFetchedItemsCount = 10 }));
            // The list gets a frame to start before the loaded event reaches it.
            EngineHost.Frames(1);
            var board = GooglePlayManager.Instance.GetLeaderBoard(Board);
            // Extra scores are added to the board before the event, so they are listed with the
            // submitted ones.
            board.Scores.AddRange(extra);
            GooglePlayManager.RaiseScoresListLoaded(new GP_LeaderboardResult(board, true, ""));
            // Every caller submits 120 for "me", so the row nearest the viewport centre is
            // expected to be the player's.
            Assert.Equal("120", list.GetViewsHolderOfClosestItemToViewportPoint(0.5f, 0.5f, out _).leaderboardItem.scoreText.text);
            return list.GetComponentsInChildren<LeaderboardItem>();
        }

        static void Submit(params (string player, int score)[] scores)
        {
            var variable = Make<WorldVariable>("Score");
            var gp = GooglePlayManager.Instance;
            foreach (var (player, score) in scores)
            {
                // Ids are lower case and display names upper case, so rows show names such as ANN.
                gp.player = new GPPlayer { playerId = player, name = player.ToUpper() };
                WorldVariableTracker.GetWorldVariable("Score").CurrentIntValue = score;
                // The task reads the world variable named by worldVariableScoreName and submits it
                // for the current player.
                Assert.Equal(Status.Success, new GooglePlaySubmitScoreTask { worldVariableScoreName = "Score" }.Execute(variable));
            }
            // "me" is restored so Open colours that player's row as Mine.
            gp.player = new GPPlayer { playerId = "me", name = "ME" };
        }

        [Fact]
        public void SubmittedScoresAreListedInRankOrderAroundThePlayer()
        {
            Submit(("me", 120), ("ann", 300), ("bob", 80));
            var rows = Open();
            // Ranks follow descending score: 300, 120, 80.
            Assert.Equal(new[] { "1 ANN 300", "2 ME 120", "3 BOB 80" }, rows.Select(r => r.rankText.text + " " + r.nameText.text + " " + r.scoreText.text));
            Assert.Equal(new[] { Other, Mine, Other }, rows.Select(r => r.scoreText.color));
            // Panels alternate from the first row, which takes the even colour.
            Assert.Equal(new[] { Even, Odd, Even }, rows.Select(r => r.panelImage.color));

            // Waiting for the result, the task ends on Google Play's answer.
            var wait = new GooglePlaySubmitScoreTask { worldVariableScoreName = "Score", waitForResult = true };
            // With waitForResult the task stays Running until the submit result arrives, and even
            // a failed result ends it with Success.
            Assert.Equal(Status.Running, wait.Execute(rows[0]));
            GooglePlayManager.RaiseScoreSubmitted(new GP_LeaderboardResult(null, false, "offline"));
            Assert.Equal(Status.Success, wait.status);

            // The WOOT build submits nothing.
            SubscriptionSettings.Instance.APK = SubscriptionAPKType.WOOT;
            int sent = GooglePlayManager.Instance.Submitted.Count;
            Assert.Equal(Status.Success, new GooglePlaySubmitScoreTask { worldVariableScoreName = "Missing" }.Execute(rows[0]));
            Assert.Equal(sent, GooglePlayManager.Instance.Submitted.Count);
        }

        [Fact]
        public void AnUnrankedScoreIsLeftOutOfTheList()
        {
            Submit(("me", 120), ("ann", 300));
            // The extra 50-point score for eve is built with -1 as its second argument and is the
            // one expected to be missing from the rows.
            var rows = Open(new GPScore(50, -1, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, Board, "eve", ""));
            Assert.Equal(new[] { "300", "120" }, rows.Select(r => r.scoreText.text));
        }

        [Fact]
        public void UniRatePromptsOnceWhenDueAndTheProfileFlagFollowsTheFsm()
        {
            var rate = UniRate.Instance;
            rate.eventsUntilPrompt = 3;
            // With three events until a prompt, four logged events prompt once, and the last debug
            // line shows the count starting again at 1.
            for (int i = 0; i < 4; i++) new UnirateLogEvent { withPrompt = true, showDebug = true }.Execute(rate);
            Assert.Equal(1, rate.promptCount);
            Assert.Equal("event count: 1/10", Debug.Lines.Last());

            var fsm = Make<PlayMakerFSM>("RateFlow");
            FsmEvent yes = FsmEvent.GetFsmEvent("yes"), no = FsmEvent.GetFsmEvent("no");
            // Setting the flag to false is written to the profile, and UniRateCanRate then sends
            // its false event; with the flag true it sends its true event.
            fsm.Enter(new UniRateSetIsShowRate { isShowRateUs = false }, new UniRateCanRate { isTrueEvent = yes, isFalseEvent = no });
            Assert.False(SubscriptionProfileManager.instance.profile.IsShowRateUs);
            Assert.Equal(no, fsm.Fsm.LastEvent);
            fsm.Enter(new UniRateSetIsShowRate { isShowRateUs = true }, new UniRateCanRate { isTrueEvent = yes, isFalseEvent = no });
            Assert.Equal(yes, fsm.Fsm.LastEvent);

            // The "PromptForRating" message makes UniRate prompt again, raising promptCount to 2.
            fsm.Enter(new UniRateSendMessageAction { message = "PromptForRating" });
            Assert.Equal(2, rate.promptCount);
        }
    }
}
