/*
 * Checks DoozyUI element actions, the tab dispatcher, notification dialogs, NodeCanvas events
 * between graphs, a cascading list, grid sizing and a key listener. Element makes each UIElement
 * start hidden with an elementName equal to its object name, optionally under a parent, and every
 * timed expectation is checked by advancing the engine with EngineHost.Seconds or Frames and
 * asserting before and after the delay. PlayMaker actions are run by entering them on an FSM and
 * read back through Finished and the FSM's last event.
 */
using System.Linq;
using DoozyUI;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.Framework;
using NodeCanvas.Tasks.CoreGameKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J17UITests : Scene
    {
        static UIElement Element(string name, Transform parent = null)
        {
            // elementName matches the object name so lookups by name, such as HideUIElement's
            // "Shop" or the dispatcher's messages, reach the element; startVisible false makes
            // every element begin hidden.
            var e = Make<UIElement>(name, ("elementName", name), ("startVisible", false));
            if (parent != null) e.transform.SetParent(parent);
            return e;
        }

        [Fact]
        public void AnElementShowsAfterItsDelayAndADialogSendsThePressedButtonsEvent()
        {
            var shop = Element("Shop");
            var fsm = Make<PlayMakerFSM>("Menu");
            var show = new ShowElementAction { uIElement = shop.gameObject, delay = 1f, finishEvent = FsmEvent.GetFsmEvent("SHOWN") };
            fsm.Enter(show);
            // With a 1 s delay the element is still hidden at 0.9 s and shown by 1.1 s.
            EngineHost.Seconds(0.9f);
            Assert.False(shop.isVisible);
            EngineHost.Seconds(0.2f);
            Assert.True(shop.isVisible);
            // The action has not finished at the moment the element appears; by 1.6 s in total it
            // has, and SHOWN is the FSM's last event.
            Assert.False(show.Finished);
            EngineHost.Seconds(0.5f);
            Assert.True(show.Finished);
            Assert.Equal("SHOWN", fsm.Fsm.LastEvent.Name);

            // With instantAction the element is hidden by name straight away, without advancing
            // time.
            new Lantevia.Games.HideUIElement { elementName = "Shop", instantAction = true }.Execute(shop.gameObject);
            Assert.False(shop.isVisible);
            // Entered again, each action waits its delay again and then shows or hides.
            bool Enter(FsmStateAction action, float seconds) { fsm.Enter(action); EngineHost.Seconds(seconds); return shop.isVisible; }
            var hide = new HideElementAction { uIElement = shop.gameObject, delay = 0.5f, isInstantAction = true };
            // Show is checked 1.1 s after entry (past its 1 s delay) and hide 0.6 s after entry
            // (past its 0.5 s delay); the alternating result shows that both actions work again
            // each time they are re-entered.
            Assert.Equal(new[] { true, false, true, false }, new[] { Enter(show, 1.1f), Enter(hide, 0.6f), Enter(show, 1.1f), Enter(hide, 0.6f) });
            var nextFrame = new NextFrameAction();
            // The second entry of NextFrameAction is stepped one frame, and the action is expected
            // not to report Finished at that point.
            Enter(nextFrame, 0.1f);
            fsm.Enter(nextFrame);
            EngineHost.Frames(1);
            Assert.False(nextFrame.Finished);

            var showHide = Make<UIElementShowHide>("Pages");
            var profile = Element("Profile");
            // The listener is handed the UIElementShowHide, and the dispatcher's messages name the
            // element to bring up.
            Make<ElementSetterListener>("Listener", ("showHide", showHide));
            var dispatcher = Make<ElementSetterDispatcher>("Tabs");
            // "Shop" shows at once; switching to "Profile" needs 0.6 s before Profile is shown and
            // Shop is hidden.
            dispatcher.SendMessage("Shop");
            Assert.True(shop.isVisible);
            dispatcher.SendMessage("Profile");
            EngineHost.Seconds(0.6f);
            Assert.True(profile.isVisible);
            Assert.False(shop.isVisible);

            // buttonNames, buttonTexts and buttonEvents pair up by index, so "No" maps to the NO
            // event.
            var dialog = new ShowUINotification
            {
                prefabName = "QuitDialog", title = "Quit?", buttonNames = new[] { "Yes", "No" }, buttonTexts = new FsmString[] { "Yes", "No" },
                buttonEvents = new[] { FsmEvent.GetFsmEvent("YES"), FsmEvent.GetFsmEvent("NO") },
            };
            fsm.Enter(dialog);
            // The newest notification is the last in UIManager.Notifications.
            var shown = UIManager.Notifications[^1];
            Assert.Equal("Quit?", shown.title);
            // The action stores the shown notification's GameObject in saveNotification.
            Assert.Equal(shown.gameObject, dialog.saveNotification.Value);
            // Clicking "No" sends NO to the FSM and hides the notification.
            shown.ClickButton("No");
            Assert.Equal("NO", fsm.Fsm.LastEvent.Name);
            Assert.False(shown.isVisible);
            // ShowNotification's two-button notification has both buttons.
            Make<ShowNotification>("Notify", ("notificationName", "Confirm")).Show();
            // "Button2" is the second of the two buttons, and clicking it hides the notification.
            UIManager.Notifications[^1].ClickButton("Button2");
            Assert.False(UIManager.Notifications[^1].isVisible);
        }

        [Fact]
        public void AMessageFromOneGraphSatisfiesAnotherAndPlayMakerReachesAGraph()
        {
            // Events are dispatched with one owner as agent and checked against the other, so the
            // subscribers must hear events that are not sent to their own graph.
            var sender = Make<GraphOwner>("BossGraph");
            var receiver = Make<GraphOwner>("HudGraph");
            var heard = new EventSubscriber { eventName = "BOSS_DOWN" };
            var score = new EventSubscriber<int> { eventName = "SCORE", param = new BBParameter<int> { name = "score" } };
            // Before any dispatch both subscribers are false; these first checks pass the receiver
            // and its blackboard, and the later checks without arguments are expected to answer
            // for that same receiver.
            Assert.False(heard.CheckCondition(receiver, receiver.blackboard));
            Assert.False(score.CheckCondition(receiver, receiver.blackboard));

            Assert.Equal(Status.Success, new EventDispatcher { eventName = "BOSS_DOWN" }.Execute(sender));
            Assert.Equal(Status.Success, new EventDispatcher<int> { eventName = "SCORE", param = 250 }.Execute(sender));
            Assert.True(heard.CheckCondition());
            Assert.True(score.CheckCondition());
            // The int payload lands in the receiver's blackboard variable named by param, "score".
            Assert.Equal(250, receiver.blackboard.GetValue<int>("score"));
            // One frame later the plain subscriber reads false, so the event counts only in the
            // frame it arrived.
            EngineHost.Frames();
            Assert.False(heard.CheckCondition());

            // The counter names "open" in lower case while SendNodeCanvasEvent sends "OPEN"; the
            // test still expects both sends to be counted.
            var twice = new CheckEventCount { eventName = "open", eventCount = 2 };
            twice.CheckCondition(receiver);
            var fsm = Make<PlayMakerFSM>("Menu");
            var send = new SendNodeCanvasEvent { fsm = receiver.gameObject, eventName = "OPEN" };
            fsm.Enter(send);
            Assert.Equal("OPEN", receiver.SentEvents[^1]);
            // One send is below the count of 2; the second send makes the condition true.
            Assert.False(twice.CheckCondition());
            fsm.Enter(send);
            Assert.True(twice.CheckCondition());
            Assert.True(send.Finished);

            // The dispatcher sends its CLOSE event to the target FSM, which records it as its last
            // event.
            Make<PlaymakerEventDispatcher>("Button", ("target", fsm), ("eventName", "CLOSE")).SendEvent();
            Assert.Equal("CLOSE", fsm.Fsm.LastEvent.Name);
        }

        [Fact]
        public void AListCascadesInRowByRowAndCompletesOncePerCascade()
        {
            var rows = new GameObject("Rows");
            var elements = Enumerable.Range(0, 3).Select(i => Element("Row" + i, rows.transform)).ToList();
            // The first row gets a child with no UIElement, and the cascade is expected to run
            // over the three rows regardless.
            new GameObject("Icon").transform.SetParent(elements[0].transform);
            var list = Make<ListCascadeInMotion>("List", ("target", rows));
            var completed = 0;
            list.OnCascadeComplete.AddListener(() => completed++);
            list.Populate();
            list.CascadeIn();
            EngineHost.Seconds(0.6f);
            // Rows appear one after another: at 0.6 s the first is shown and the third is not, and
            // by 1.8 s the third is shown too.
            Assert.Equal((true, false), (elements[0].isVisible, elements[2].isVisible));
            EngineHost.Seconds(1.2f);
            Assert.True(elements[2].isVisible);
            // All rows are hidden instantly and the list cascades again; after 2 s the listener
            // has counted two completions, one per cascade.
            foreach (var e in elements) e.Hide(true);
            list.CascadeIn();
            EngineHost.Seconds(2f);
            Assert.Equal(2, completed);
        }

        [Fact]
        public void SevenChildrenInThreeColumnsTakeThreeRows()
        {
            var grid = Make<GridLayoutGroup>("Grid");
            grid.spacing = new Vector2(0, 10);
            grid.padding.top = 5;
            for (int i = 0; i < 7; i++) Element("Cell" + i, grid.transform);
            var fsm = Make<PlayMakerFSM>("Shop");
            fsm.Enter(new SetGridCellValues { gridObject = grid.gameObject, widthValue = 80f, heightValue = 100f, columnCount = 3 });
            // Seven cells in three columns need 3 rows: 3 × 100 height + 2 × 10 spacing + 5 top
            // padding = 325.
            Assert.Equal(325f, grid.GetComponent<RectTransform>().sizeDelta.y);

            var reorganizer = Make<GridReorganizer>("Reorganizer", ("grid", grid), ("heightValue", 50f), ("columnCount", 3), ("offset", 1f));
            reorganizer.AdjustGrid();
            // Same three rows at height 50: 150 + 20 spacing + 5 padding = 175, plus the offset of
            // 1 gives 176.
            Assert.Equal(176f, grid.GetComponent<RectTransform>().sizeDelta.y);

            // The reveal is given a fixed column count of 3, so cell i sits at row i / 3, column i
            // % 3, and its diagonal is row + column.
            grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            grid.constraintCount = 3;
            var reveal = grid.gameObject.AddComponent<GridMaterialShow>();
            EngineHost.Set(reveal, "grid", grid);
            reveal.Init();
            EngineHost.Frames(1);
            // anti-diagonals of 3 columns x 3 rows: {0}, {1,3}, {2,4,6}, {5}
            var cells = grid.GetComponentsInChildren<UIElement>();
            // After one frame only diagonal 0 (cell 0) is shown; by 0.2 s diagonal 1 (cells 1 and
            // 3) is shown while cell 2, on diagonal 2, is still hidden.
            Assert.True(cells[0].isVisible);
            Assert.False(cells[1].isVisible);
            EngineHost.Seconds(0.2f);
            Assert.True(cells[1].isVisible && cells[3].isVisible && !cells[2].isVisible);
        }

        [Fact]
        public void TheBackKeyFiresKeyDownWhenPressedAndKeyUpWhenReleased()
        {
            var back = Make<KeyboardInputEvent>("BackKey", ("inputKey", KeyCode.Escape));
            var heard = "";
            // The key events are private fields, so listeners are attached through EngineHost.Get
            // by field name.
            EngineHost.Get<UnityEngine.Events.UnityEvent>(back, "onKeyDown").AddListener(() => heard += "down ");
            EngineHost.Get<UnityEngine.Events.UnityEvent>(back, "onKeyUp").AddListener(() => heard += "up");
            Input.Press(KeyCode.Escape);
            EngineHost.Frames(2);
            // Holding the key for two frames fires onKeyDown once, not once per frame, and onKeyUp
            // only fires after the release.
            Assert.Equal("down ", heard);
            Input.Release(KeyCode.Escape);
            EngineHost.Frames(2);
            Assert.Equal("down up", heard);
        }
    }
}
