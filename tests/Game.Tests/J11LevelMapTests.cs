/*
 * Exercises the level-select map through its public actions and components. The helpers register
 * level groups in the active MadLevelConfiguration, mark levels completed with star flags, and
 * build world configs whose icon and blocker prefabs carry one named child per display state. Map
 * then creates the scroll layout and lets its FSM action generate the worlds. Profile and
 * configuration state must be in place before Map runs, since generation reads it. The tests chain
 * unlocking, freshness, icon states and a tweened marker; gate a world on a star count and a
 * completed level; and follow an icon click through to a scene load.
 */
using System.Collections.Generic;
using System.Linq;
using DarkTonic.CoreGameKit;
using DoozyUI;
using GarleLin;
using GarleLin.LevelSelection;
using HutongGames.PlayMaker;
using MadLevelManager;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J11LevelMapTests : Scene
    {
        // Levels added to the configuration, locked but the first.
        static void Levels(string group, int count, bool firstUnlocked = true)
        {
            // Levels are numbered from 1, so Levels("F", 5) adds F1 to F5; "Gameplay" is passed in
            // two places, and the click test later reads it back as both the active scene name and
            // MadLevel.arguments.
            for (int i = 1; i <= count; i++)
                MadLevelConfiguration.GetActive().AddLevel(group + i, "Gameplay", MadLevel.Type.Level, group, "Gameplay").lockedByDefault = true;
            // Every level is locked first and then only group + 1 is reopened; passing false keeps
            // the whole group locked, which the gated C world needs.
            if (firstUnlocked) MadLevelProfile.SetLocked(group + 1, false);
        }

        /// <summary>
        /// Stars are stored as per-level booleans named star_N, so Complete("F1", 1, 2) sets
        /// completion plus star_1 and star_2.
        /// </summary>
        static void Complete(string level, params int[] stars)
        {
            MadLevelProfile.SetCompleted(level, true);
            foreach (var s in stars) MadLevelProfile.SetLevelBoolean(level, "star_" + s, true);
        }

        // A prefab with these states; Completed shows 3 stars.
        static GameObject Prefab<T>(string field, params string[] states) where T : Component
        {
            var prefab = new GameObject(field);
            // An inactive template is skipped by FindObjectOfType, so the blocker test finds only
            // the copy placed on the map and not this prefab.
            prefab.SetActive(false);
            // The built state list is written into the component's field named by field:
            // iconStates for icons, states for blockers.
            EngineHost.Set(prefab.AddComponent<T>(), field, states.Select(n =>
            {
                var state = new GameObject(n).AddComponent<MapIconState>();
                state.transform.SetParent(prefab.transform);
                state.stateName = n;
                state.levelNumber = state.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
                // Only the Completed state gets a MapIconStars with three UIElements, all starting
                // hidden, so only earned stars should turn visible.
                if (n != "Completed") return state;
                var stars = state.gameObject.AddComponent<MapIconStars>();
                EngineHost.Set(stars, "stars", Enumerable.Range(0, 3).Select(_ => state.gameObject.AddComponent<UIElement>()).ToList());
                stars.GetComponents<UIElement>().ToList().ForEach(s => s.startVisible = false);
                state.shownProperties.Add(stars);
                return state;
            }).ToList());
            return prefab;
        }

        static MapWorldConfig World(string group, int nodes, MadLevelLockedConfig gate = null)
        {
            // Node i sits at (100·i, 50·i, 0); for example, node 2 is at (200, 100, 0). Node 0
            // doubles as the blocker's position.
            var world = new GameObject(group).AddComponent<MapNodeGroup>();
            for (int i = 0; i < nodes; i++)
            {
                world.nodes.Add(new GameObject("Node").AddComponent<MapNode>());
                world.nodes[i].transform.SetParent(world.transform);
                world.nodes[i].transform.localPosition = new Vector3(100 * i, 50 * i, 0);
            }
            world.blockerNode = world.nodes[0];
            var icons = world.gameObject.AddComponent<MapIconGroup>();
            icons.iconPrefab = Prefab<MadIcon>("iconStates", "Locked", "Unlocked", "Completed");
            icons.blockerPrefab = Prefab<LevelBlocker>("states", "Blocked", "Active", "Unblocked");
            var config = ScriptableObject.CreateInstance<MapWorldConfig>();
            config.groupName = group;
            config.prefabs = new() { world };
            // gate stays null for open worlds; when set, it is the requirement the world's blocker
            // checks.
            config.lockedLevelConfig = gate;
            return config;
        }

        // The map scene: its FSM generates the worlds, one per frame.
        static MadMapLayout Map(params MapWorldConfig[] worlds)
        {
            // The pool is created before the layout and its FSM, so it already exists when
            // generation runs.
            Make<PathologicalGames.SpawnPool>("MapIcons");
            var config = ScriptableObject.CreateInstance<MapConfig>();
            config.worlds = worlds.ToList();
            var scroll = Make<UnityEngine.UI.ScrollRect>("Scroll");
            scroll.content = (RectTransform)new GameObject("Content").transform;
            // A zero world spawn delay lets generation move on every frame; ensureVisible is the
            // helper the first test relies on to bring the chosen icon to the origin.
            var layout = Make<MadMapLayout>("Map", ("mapConfig", config), ("content", scroll.content), ("worldSpawnDelay", 0f),
                ("ensureVisible", Make<ScrollRectEnsureVisible>("Centre", ("scrollRect", scroll))));
            Make<PlayMakerFSM>("MapFSM").Enter(new MadGenerateLevels());
            // One frame per world plus two more; the two-world map in the blocker test therefore
            // advances four frames.
            EngineHost.Frames(worlds.Length + 2);
            return layout;
        }

        /// <summary>
        /// Reads the private currentState field, so the result is the name of the state child
        /// currently chosen.
        /// </summary>
        static string State(Component icon) { return EngineHost.Get<MapIconState>(icon, "currentState").stateName; }

        [Fact]
        public void CompletingALevelUnlocksTheNextAndTheMapShowsIt()
        {
            Levels("F", 5);
            // F1 now has two star flags and F2 is still locked, so the unlock action has a next
            // level to open.
            Complete("F1", 1, 2);
            var fsm = Make<PlayMakerFSM>("LevelFSM");
            fsm.FsmVariables.GetFsmString("levelName").Value = "F2";
            var isFresh = new IsFreshUnlocked { passEvent = FsmEvent.GetFsmEvent("FRESH"), failEvent = FsmEvent.GetFsmEvent("OLD") };
            // The unlock runs before the freshness check in the same Enter, so FRESH shows that F2
            // was only just unlocked.
            fsm.Enter(new MadCanUnlockNextLevel(), isFresh);
            Assert.False(MadLevelProfile.IsLocked("F2"));
            Assert.Equal("FRESH", fsm.Fsm.LastEvent.Name);

            var map = Map(World("F", 5));
            var icons = Enumerable.Range(1, 5).Select(i => map.GetIcon("F" + i)).ToList();
            // Fresh levels start one step behind; the view centres on level 2.
            Assert.Equal(new[] { "Unlocked", "Locked", "Locked", "Locked", "Locked" }, icons.Select(State));
            Assert.Equal(Vector3.zero, icons[1].transform.position);

            var here = Make<YourHere>("YouAreHere");
            // The fresh icons are looked up while the actions are built, before ResetFreshLevels
            // at the end runs; they resolve to F1 and F2, which then move to Completed and
            // Unlocked.
            fsm.Enter(new SetMadIconStateCompleted { mapIcon = map.GetFreshCompletedIcon().gameObject },
                new SetMadIconStateUnlocked { mapIcon = map.GetFreshUnlockedIcon().gameObject },
                new SetYourHereTarget { yourHere = here.gameObject, target = icons[1].gameObject, isTween = true, completeEvent = FsmEvent.GetFsmEvent("HERE") },
                new ResetFreshLevels());
            // One simulated second gives the marker's tween time to finish and send HERE.
            EngineHost.Seconds(1f);
            Assert.Equal("HERE", fsm.Fsm.LastEvent.Name);
            Assert.Equal(icons[1].transform.position, here.transform.position);
            Assert.Equal(new[] { "Completed", "Unlocked", "Locked", "Locked", "Locked" }, icons.Select(State));
            new MadShowLevels().OnEnter();
            // F1 earned stars 1 and 2, so two of its three star UIElements are visible.
            Assert.Equal(new[] { true, true, false }, icons[0].GetComponentsInChildren<UIElement>().Select(s => s.isVisible));
            // After ResetFreshLevels, the same check on F2 now answers OLD.
            fsm.Enter(isFresh);
            Assert.Equal("OLD", fsm.Fsm.LastEvent.Name);

            // Spawned at one go, the worlds are filled before the map centres and reports completion.
            var spawned = 0;
            map.OnSpawnedComplete.AddListener(() => spawned++);
            map.SpawnAll();
            // One completion call, and F1 still Completed, show that SpawnAll fires its event once
            // and keeps the state reached above.
            Assert.Equal((1, "Completed"), (spawned, State(map.GetIcon("F1"))));
        }

        [Fact]
        public void ABlockedWorldStaysBlockedUntilItsStarRequirementHolds()
        {
            Levels("F", 2);
            // The C group stays fully locked until its gate lets C1 open.
            Levels("C", 1, false);
            MadLevelProfile.SetLocked("F2", false);
            Complete("F1", 1);
            // Star_1 on F1 plus star_3 on F2 make two star flags in all, one short of the gate's
            // 3.
            Complete("F2", 3);
            Make<WorldVariable>("Stars");
            var gate = ScriptableObject.CreateInstance<MadLevelLockedConfig>();
            (gate.levelName, gate.requirementId, gate.requirement, gate.levelCompleteRequirement) = ("C1", "Stars", 3, "F2");
            Map(World("F", 2), World("C", 1, gate));
            var blocker = Object.FindObjectOfType<LevelBlocker>();
            var fsm = Make<PlayMakerFSM>("LevelFSM");
            // SetWorldVariableStars copies the star flag count into Stars, giving 2 here, so C1
            // stays locked and the blocker shows Active.
            fsm.Enter(new MadCanUnlockNextLevel(), new SetWorldVariableStars());
            Assert.True(MadLevelProfile.IsLocked("C1"));
            Assert.Equal("Active", State(blocker));
            Assert.Equal(2, WorldVariableTracker.GetWorldVariable("Stars").CurrentIntValue);
            // F2 is completed, but 2 < 3 stars, so the gate still refuses.
            Assert.False(gate.CanUnlockNow);
            // A map chunk behind the same star requirement builds its icons only once it holds.
            var chunk = Make<MadWorldVariableRequirement>("Chunk", ("requirement", 3), ("variableName", "Stars")).gameObject.AddComponent<MadMapChunk>();
            EngineHost.Set(chunk, "nodes", new List<MadMapNode> { Make<MadMapNode>("ChunkNode") });
            EngineHost.Set(chunk, "lockedIcon", Prefab<MadIcon>("iconStates", "Locked"));
            (chunk.configuration, chunk.configurationGroup) = (MadLevelConfiguration.GetActive(), MadLevelConfiguration.GetActive().FindGroupByName("C").id);
            chunk.Generate();
            // With 2 of the required 3 stars, Generate adds no child.
            Assert.Equal(0, chunk.transform.childCount);

            // Adding star_1 to F2 makes three flags, and the count reaches 3 once Stars is written
            // again.
            Complete("F2", 1);
            fsm.Enter(new SetWorldVariableStars());
            Assert.True(gate.CanUnlockNow);
            chunk.Generate();
            Assert.Equal("C1", chunk.GetIcon("C1").level.name);
            // Then the blocker's graph unlocks the level.
            fsm.Enter(new MadUnlockLevel { levelName = "C1", isSetAsFresh = true });
            // LoadData re-reads the gate after C1 is unlocked, moving the blocker from Active to
            // Unblocked.
            blocker.LoadData(gate);
            Assert.Equal("Unblocked", State(blocker));
        }

        [Fact]
        public void ClickingALevelIconSelectsItAndLoadsItsScene()
        {
            Levels("F", 3);
            Make<LevelIconManager>("Icons");
            var loader = Make<LevelIcon>("Icon", ("level", MadLevelConfiguration.GetActive().FindLevelByName("F3"))).gameObject.AddComponent<LevelIconLoader>();
            // The listener loads whatever is recorded as the recent selection, so the assertions
            // show that LoadLevel stores F3 before it raises OnLoadLevel.
            loader.OnLoadLevel.AddListener(() => MadLevel.LoadLevelByName(MadLevelProfile.recentLevelSelected));
            loader.LoadLevel();
            Assert.Equal("F3", MadLevelProfile.recentLevelSelected);
            Assert.Equal("Gameplay", MadLevel.arguments);
            Assert.Equal("Gameplay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
