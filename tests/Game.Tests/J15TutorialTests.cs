/*
 * Covers the tutorial. A TutorialFlow tied to a behaviour tree owner reports started, completed
 * and skipped into a shared log, and graph tasks drive the instruction panel, the intro dialogue,
 * control enabling, a press counter and saving completion. The one-time test runs a full session
 * and then rebuilds the flow to see it skip; IsTutorial moves from TUTORIAL to PLAY once
 * completion is saved. The repeatable test shows that nothing is saved. Separate tests check the
 * timing of the tutorial enemy spawner and the first-playthrough checker.
 */
using System.Collections.Generic;
using System.Linq;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J15TutorialTests : Scene
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so every test starts with an empty
        /// log.
        /// </summary>
        readonly List<string> log = new List<string>();

        TutorialFlow Flow(BehaviourTreeOwner owner, bool oneTime)
        {
            var flow = Make<TutorialFlow>("Tutorial", ("tutorialName", "Intro"), ("isOneTime", oneTime), ("owner", owner));
            flow.OnStarted.AddListener(() => log.Add("started"));
            flow.OnCompleted.AddListener(() => log.Add("completed"));
            flow.OnSkipped.AddListener(() => log.Add("skipped"));
            return flow;
        }

        static string IsTutorialEvent()
        {
            var fsm = Make<PlayMakerFSM>("Boot");
            fsm.Enter(new IsTutorial { isTrueEvent = FsmEvent.GetFsmEvent("TUTORIAL"), isFalseEvent = FsmEvent.GetFsmEvent("PLAY") });
            return fsm.Fsm.LastEvent.Name;
        }

        [Fact]
        public void OneTimeTutorialShowsEachStepCountsPressesAndIsSkippedNextTime()
        {
            var owner = Make<BehaviourTreeOwner>("TutorialGraph");
            var text = Make<TextMeshProUGUI>("StepText");
            // The order here must match the five flags passed to Step: continue text, pointers 1
            // to 3, then the continue button.
            var objs = new[] { "ContinueText", "Pointer1", "Pointer2", "Pointer3", "ContinueButton" }.Select(n => new GameObject(n)).ToArray();
            var setter = Make<TutorialSetter>("Panel", ("tutorialText", text), ("continueText", objs[0]), ("pointer1", objs[1]),
                ("pointer2", objs[2]), ("pointer3", objs[3]), ("continueButton", objs[4]));
            var (line, tristan, malia) = (Make<TextMeshProUGUI>("Line"), new GameObject("Tristan"), new GameObject("Malia"));
            var intro = Make<IntroDialogue>("Intro", ("dialogueText", line), ("lines", new[] { "Wake up!", "Follow me." }),
                ("tristanPortrait", tristan), ("maliaPortrait", malia));
            var (attack, joystick) = (Make<Button>("Attack"), Make<ETCJoystick>("Joystick"));
            var controls = Make<ControlsEnableDisable>("Controls", ("skillButton", Make<Button>("Skill")), ("attackButton", attack),
                ("joystick", joystick), ("bg", new GameObject("Bg")));
            var counter = Make<CountChecker>("AttackCount", ("count", 2));
            // Reaching the count of 2 sends STEP_DONE to the tutorial graph's owner.
            EngineHost.Get<UnityEvent>(counter, "onCountReached").AddListener(() => owner.SendEvent("STEP_DONE"));
            var flow = Flow(owner, true);
            Assert.Equal("TUTORIAL", IsTutorialEvent());

            new StartTutorialFlowTask { flow = flow }.Execute(owner);
            Assert.True(owner.isRunning && log.SequenceEqual(new[] { "started" }));

            // Each call needs five flags; it checks that the panel text is the step's data and
            // that each object's active state matches its flag.
            void Step(string data, params bool[] on)
            {
                new TutorialInstructionData { tutorialSetter = setter, data = data, enableContinueText = on[0], enablePointer1 = on[1],
                    enablePointer2 = on[2], enablePointer3 = on[3], enableContinueBtn = on[4] }.Execute(owner);
                Assert.Equal(data, text.text);
                Assert.Equal(on, objs.Select(o => o.activeSelf).ToArray());
            }
            // count 1 shows the first line, "Wake up!", with Tristan shown and Malia hidden
            // because isActiveMalia is false.
            new TutorialSequence { introDialogue = intro, count = 1, isActiveMalia = false }.Execute(owner);
            Assert.True(line.text == "Wake up!" && tristan.activeSelf && !malia.activeSelf);
            Step("Drag to move", true, true, false, false, false);

            Step("Press attack twice", false, false, true, false, false);
            new ControlsInteraction { controlEnableDisable = controls, isAttack = true }.Execute(owner);
            // isAttack makes the attack button usable while the joystick stays off.
            Assert.True(attack.interactable && !joystick.activated);
            new ReduceCount_Task { countChecker = counter }.Execute(owner);
            // One press of two leaves the count unmet, so no event has been sent yet.
            Assert.Empty(owner.SentEvents);
            new ReduceCount_Task { countChecker = counter }.Execute(owner);
            Assert.Equal(new[] { "STEP_DONE" }, owner.SentEvents);

            Step("Use your skill", false, false, false, true, true);
            // The saved key is the tutorial name plus "_COMPLETED", giving "Intro_COMPLETED" = 1
            // here.
            new TutorialPrefs().Execute(owner);
            owner.Finish(true);
            Assert.True(log.SequenceEqual(new[] { "started", "completed" }) && PlayerPrefs.GetInt("Intro_COMPLETED") == 1);
            Assert.Equal("PLAY", IsTutorialEvent());

            // Next session: the flow reads its flag at Awake and skips.
            Object.DestroyImmediate(flow.gameObject);
            log.Clear();
            Flow(owner, true).GoStart();
            Assert.True(log.SequenceEqual(new[] { "skipped" }) && !owner.isRunning);
        }

        [Fact]
        public void RepeatableTutorialIsNotSavedAndRunsAgain()
        {
            var owner = Make<BehaviourTreeOwner>("TutorialGraph");
            Flow(owner, false).GoStart();
            owner.Finish(true);
            // With isOneTime false, finishing saves no key, so the next start runs the tutorial
            // again.
            Assert.False(PlayerPrefs.HasKey("Intro_COMPLETED"));
            Flow(owner, false).GoStart();
            Assert.Equal(new[] { "started", "completed", "started" }, log);
        }

        [Fact]
        public void TutorialSpawnSpreadsTheWaveOverItsDurationAtTheGivenPoints()
        {
            var prefab = new GameObject("Slime").transform;
            var config = ScriptableObject.CreateInstance<EnemyConfig>();
            config.enemyPrefab = prefab;
            var wave = ScriptableObject.CreateInstance<EnemyWave>();
            (wave.EnemyQueue, wave.SpawnDelay, wave.SpawnDuration) = (new List<EnemyConfig> { config, config }, 1f, 2f);
            var point = new GameObject("Point").transform;
            point.position = new Vector3(5, 1, 0);

            new TutorialSpawn { enemyWave = wave, spawnPoints = new List<Transform> { point } }.Execute(new GameObject("Graph"));
            // Counts spawned copies, whose names start with "Slime(", that stand exactly at the
            // spawn point.
            int Spawned() => Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Slime(") && t.position == point.position);
            // At 1.1 seconds one enemy is out; by 2.1 seconds both are.
            EngineHost.Seconds(1.1f);
            Assert.Equal(1, Spawned());
            EngineHost.Seconds(1f);
            Assert.Equal(2, Spawned());
        }

        [Fact]
        public void FirstPlaythroughIsMarkedUntilPlayedAndReadOnce()
        {
            var checker = Make<GenericChecker>("Checker");
            Make<FirstPlaythroughChecker>("FirstPlaythrough", ("checker", checker));
            Make<PlayMakerFSM>("MainMenu").Enter(new PluginHelpers_Playmaker.FirstPlaythroughCheck());
            Assert.True(FirstPlaythroughChecker.Instance.IsFirstPlaythrough());
            // The check answers true once and then false on the next read.
            Assert.False(FirstPlaythroughChecker.Instance.IsFirstPlaythrough());

            PlayerPrefs.SetInt("first_playthrough", 1);
            // With the saved flag at 1, SetFirstplaythrough leaves the generic checker unchecked.
            FirstPlaythroughChecker.Instance.SetFirstplaythrough();
            Assert.False(checker.IsChecked);
        }
    }
}
