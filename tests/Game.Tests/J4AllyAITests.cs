/*
 * Runs Behavior Designer ally tasks directly on scene objects instead of through a running tree.
 * Run starts a task once, then updates it frame by frame until it stops returning Running or hits
 * a frame cap. At places named objects on the x axis, so distances are plain differences in x. The
 * first test walks an ally through following, facing, knockdown and revive, with GameManager
 * sending tree events. The second covers choosing an enemy and the nearest attack area.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Pathfinding;
using StatsLoading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J4AllyAITests : Scene
    {
        static GameObject At(string name, float x, string tag = "Untagged")
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.position = new Vector3(x, 0, 0);
            return go;
        }

        /// <summary>
        /// The first UpdateTask runs without a frame advance. Each further update is preceded by
        /// one frame, up to maxFrames updates in all. A task still Running at the cap returns
        /// Running; for example, maxFrames 10 allows at most 9 frame advances.
        /// </summary>
        static TaskStatus Run(Task task, GameObject owner, int maxFrames = 1)
        {
            task.StartTask(owner);
            var status = task.UpdateTask();
            for (int i = 1; i < maxFrames && status == TaskStatus.Running; i++) { EngineHost.Frames(); status = task.UpdateTask(); }
            return status;
        }

        [Fact]
        public void AllyFollowsTheWaypointFacesItAndIsKnockedDownAndRevived()
        {
            var waypoint = At("FollowerWaypoint", 5, "FollowerWaypoint");
            var looker = Make<LookDirection1D>("Sprite");
            var ally = At("Ally", 0);
            var tree = ally.AddComponent<BehaviorTree>();
            ally.AddComponent<AllyStatsLoader>();
            ally.AddComponent<PlayerAttack>();
            var agent = ally.AddComponent<AIPathAgent>();
            agent.target = At("PathTarget", 0).transform;
            agent.endReachedDistance = 0.5f;
            var facing = ally.AddComponent<AIDirectionHandler>();
            EngineHost.Set(facing, "aiPath", agent);
            EngineHost.Set(facing, "directionLookers", new[] { looker });
            var gm = Make<GameManager>("GameManager", ("ally", ally.transform));

            var follow = new AllyFollow();
            // The tree's Target variable is bound to the task's target parameter before the
            // manager sets the follow target. The task then succeeds within 300 frames, with the
            // ally inside the 0.5 endReachedDistance of the waypoint at x = 5.
            tree.SetVariable("Target", follow.target);
            gm.SetAllyFollowTarget();
            Assert.Equal(TaskStatus.Success, Run(follow, ally, 300));
            Assert.InRange(ally.transform.position.x, 4.5f, 5f);

            waypoint.transform.position = new Vector3(-5, 0, 0);
            var chase = new AllyFollow { target = waypoint.transform };
            // After the waypoint moves to x = -5, ten frames are too few to cover the distance, so
            // the chase is still Running.
            Assert.Equal(TaskStatus.Running, Run(chase, ally, 10));
            Assert.Equal(TaskStatus.Success, Run(new AllyFaceTarget { target = waypoint.transform }, ally));
            EngineHost.Frames();
            // The frame lets AIDirectionHandler pass the facing to its lookers. Facing negative x
            // shows as a 180-degree turn about y.
            Assert.True(looker.transform.rotation == Quaternion.Euler(0, 180f, 0));

            gm.EnableAlly(false);
            // SentEvents[^1] is the most recent event the tree received.
            Assert.Equal("knockdown", tree.SentEvents[^1]);
            Assert.Equal(TaskStatus.Success, Run(new AllyKnockdown(), ally));
            var downAt = ally.transform.position;
            // While knocked down, the ally must not move at all over 30 frames.
            EngineHost.Frames(30);
            Assert.True(ally.transform.position == downAt);

            new SendAllyAIEvent { eventName = "revive" }.Execute(gm.gameObject);
            Assert.Equal("revive", tree.SentEvents[^1]);
            Assert.Equal(TaskStatus.Success, Run(new AllyRevive(), ally));
            // After the revive, the same chase task is run again and reaches the waypoint at -5
            // from the other side.
            Assert.Equal(TaskStatus.Success, Run(chase, ally, 300));
            Assert.InRange(ally.transform.position.x, -5f, -4.5f);
        }

        [Fact]
        public void AllyPicksAnEnemyInAggroRangeAndTheMiniBossItsNearestArea()
        {
            var ally = At("Ally", 0);
            var agent = ally.AddComponent<AIPathAgent>();
            agent.target = At("PathTarget", 0).transform;
            var far = At("Far", 9, "Enemy");
            var near = At("Near", -3, "Enemy");

            // From x = 0, Near is 3 away and Far is 9 away, so only Near is within the aggro
            // distance of 5. The task also moves the path agent's target onto the chosen enemy.
            var found = new AllyFoundEnemy { enemyTag = "Enemy", aggroDistance = 5f };
            Assert.Equal(TaskStatus.Success, Run(found, ally));
            Assert.Same(near.transform, found.enemyTarget.Value);
            Assert.True(agent.target.position == near.transform.position);

            // With aggro distance 2, neither enemy is in range. The task fails, or keeps Running
            // when it is set to run until success.
            Assert.Equal(TaskStatus.Failure, Run(new AllyFoundEnemy { enemyTag = "Enemy", aggroDistance = 2f }, ally));
            Assert.Equal(TaskStatus.Running, Run(new AllyFoundEnemy { enemyTag = "Enemy", aggroDistance = 2f, isRunUntilSuccess = true }, ally));
            // An enemy destroyed while the task runs is passed over for the next one in range.
            var running = new AllyFoundEnemy { enemyTag = "Enemy", aggroDistance = 10f };
            // With range 10 both enemies qualify. Far is destroyed after the task starts and
            // before its first update, and Near is expected as the result.
            running.StartTask(ally);
            Object.Destroy(far);
            EngineHost.Frames();
            Assert.Equal(TaskStatus.Success, running.UpdateTask());
            Assert.Same(near.transform, running.enemyTarget.Value);

            var boss = Make<AttackAreaFinder>("MiniBoss");
            // From the ally at x = 0, the areas lie 4, 1 and 2 away, so Left at -1 is the nearest.
            // An empty list makes the task fail.
            boss.attackAreas = new List<GameObject> { At("Right", 4), At("Left", -1), At("Back", 2) };
            var find = new FindNearestAttackArea { _attackAreaFinder = boss.gameObject };
            Assert.Equal(TaskStatus.Success, Run(find, ally));
            Assert.Equal("Left", find._nearestAttackArea.Value.name);
            Assert.Same(ally, find._myGameObject.Value);
            boss.attackAreas.Clear();
            Assert.Equal(TaskStatus.Failure, Run(find, ally));
        }
    }
}
