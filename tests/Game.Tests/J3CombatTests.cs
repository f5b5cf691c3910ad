/*
 * Runs enemy, attack, drop, flash, freeze and timer components in a live scene. Tests deliver
 * collisions and triggers through SendMessage and run NodeCanvas tasks by calling Execute
 * directly. EngineHost.Frames and EngineHost.Seconds advance the clock between steps. The helpers
 * build inactive prefab objects and weighted drop bags. Spawned reads PoolBoss clone counts by
 * prefab name, so assertions can count what was dropped.
 */
using System.Collections.Generic;
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using NodeCanvas.Tasks.CoreGameKit;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class J3CombatTests : Scene
    {
        /// <summary>
        /// The returned object is deactivated before it is used as a drop prefab, so it never runs
        /// as a live scene object itself.
        /// </summary>
        static Transform Prefab(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go.transform;
        }

        /// <summary>
        /// CreateDropBag is called once before any AddDrop. Entries keep the order given, and the
        /// tests pass weight 0 and a null prefab on purpose.
        /// </summary>
        static EnemyDropBag Bag(params (Transform prefab, int weight)[] drops)
        {
            var bag = ScriptableObject.CreateInstance<EnemyDropBag>();
            bag.CreateDropBag();
            foreach (var (prefab, weight) in drops)
            {
                var drop = ScriptableObject.CreateInstance<EnemyDrop>();
                drop.DropPrefab = prefab;
                drop.DropWeight = weight;
                bag.AddDrop(drop);
            }
            return bag;
        }

        static int Spawned(Transform prefab)
        {
            // PoolBoss creates a pool only once something is spawned under that name, so a missing
            // pool means nothing was spawned. It returns 0 rather than dereferencing null.
            var pool = PoolBoss.PoolItemInfoByName(prefab.name);
            return pool == null ? 0 : pool.SpawnedClones.Count;
        }

        [Fact]
        public void AHitToAKill()
        {
            var health = new GameObject("Health").AddComponent<WorldVariable>();
            health.startingValue = 100;
            var coin = Prefab("Coin");

            var enemy = new GameObject("Enemy");
            // The enemy stays inactive while its components are configured, so their Awake and
            // OnEnable run only after the fields and events are in place at activation below.
            enemy.SetActive(false);
            var enemyCollider = enemy.AddComponent<BoxCollider2D>();
            var killable = enemy.AddComponent<Killable>();
            killable.maxHitPoints = new KillerInt(10);
            var handler = enemy.AddComponent<EnemyHandler>();
            handler.vit = 10;
            var spawner = enemy.AddComponent<PoolBossSpawner>();
            var drops = enemy.AddComponent<EnemyDropSpawner>();
            EngineHost.Set(drops, "enemyDropBag", Bag((coin, 1)));
            EngineHost.Set(drops, "spawner", spawner);
            // Drop spawning is tied to the enemy's disable event. Destroying the enemy therefore
            // spawns from the bag at its last position, which is checked against (3, 1, 0) at the
            // end.
            var onDisable = new UnityEvent();
            onDisable.AddListener(drops.SpawnFromBag);
            EngineHost.Set(enemy.AddComponent<MonobehaviourDisableEvent>(), "onDisableEvent", onDisable);
            enemy.transform.position = new Vector3(3, 1, 0);
            enemy.SetActive(true);

            var weapon = Make<Killable>("Weapon", ("atckPoints", new KillerInt(4)));
            var player = Make<BoxCollider2D>("Player");
            // One frame lets Start run on the newly made components before any hit is delivered.
            EngineHost.Frames(1);

            enemy.SendMessage("OnCollisionEnter2D", new Collision2D(player, enemyCollider));
            // Touching the player costs Health 10, from 100 to 90, the same amount as the
            // handler's vit.
            Assert.Equal(90, WorldVariableTracker.GetWorldVariable("Health").CurrentIntValue);

            weapon.SendMessage("OnTriggerEnter2D", enemyCollider);
            // The weapon's 4 attack points take the enemy from its 10 maximum to 6.
            Assert.Equal(6, killable.currentHitPoints);
            // A second hit inside the one-second invincibility window must not land, so
            // GetHitPoints still writes 6 into the blackboard's "hp".
            new TemporaryInvincibility { time = 1f }.Execute(enemy);
            weapon.SendMessage("OnTriggerEnter2D", enemyCollider);
            var bb = new GameObject("Graph").AddComponent<Blackboard>();
            new GetHitPoints { saveAs = new BBParameter<int> { name = "hp" } }.Execute(enemy, bb);
            Assert.Equal(6, bb.GetValue<int>("hp"));

            // Waiting 1.1 seconds outlasts the invincibility, so 6 damage takes the remaining 6
            // hit points to 0. The extra frame is needed because Unity destroys objects at the end
            // of a frame, and only then does the destroyed enemy compare equal to null.
            EngineHost.Seconds(1.1f);
            new TakeDamage { damage = 6 }.Execute(enemy);
            EngineHost.Frames(1);
            Assert.True(enemy == null);
            // The bag's only entry is the coin with weight 1, so exactly one coin spawns, at the
            // enemy's position.
            Assert.Equal(1, Spawned(coin));
            Assert.Equal(new Vector3(3, 1, 0), PoolBoss.PoolItemInfoByName("Coin").SpawnedClones[0].position);
        }

        [Fact]
        public void ComboChainsQueuedPressesUpToMaxThenCoolsDown()
        {
            var hits = new List<int>();
            var onHit = new PlayerAttack.AttackEvent();
            onHit.AddListener(hits.Add);
            var resets = 0;
            var onReset = new UnityEvent();
            onReset.AddListener(() => resets++);
            var animator = Make<Animator>("Animator");
            var attack = Make<PlayerAttack>("Player", ("animator", animator), ("onAttackHitStart", onHit),
                ("onAttackReset", onReset), ("canAttack", true), ("maxAttacks", 3), ("disableDuration", 0.5f));
            // Swinging reads and then clears the "attack" trigger, so each check sees only a
            // trigger set since the previous check. Swing fires the four animation callbacks in
            // the order a real swing does.
            bool Swinging() { var s = animator.IsTriggerSet("attack"); animator.ResetTrigger("attack"); return s; }
            void Swing() { attack.AttackStart(); attack.AttackHitStart(); attack.AttackHitEnd(); attack.AttackEnd(); }

            // The first press starts swing 1. Each loop pass queues the next press during the
            // current swing and then finishes it. With maxAttacks 3, presses 2 and 3 chain into
            // hits 2 and 3, while press 4 starts nothing.
            attack.QueueAttack();
            for (int press = 2; press <= 4; press++)
            {
                Assert.True(Swinging());
                attack.QueueAttack();
                Swing();
            }
            Assert.Equal(new[] { 1, 2, 3 }, hits);
            Assert.False(Swinging());

            // A press during the 0.5-second disable is ignored. onAttackReset fires only once the
            // total wait, 0.4 + 0.2 seconds, passes 0.5.
            attack.QueueAttack();
            EngineHost.Seconds(0.4f);
            Assert.False(Swinging());
            Assert.Equal(0, resets);
            EngineHost.Seconds(0.2f);
            Assert.Equal(1, resets);

            // A press with nothing queued behind it ends the combo after one hit, and it starts again at 1.
            attack.QueueAttack();
            Assert.True(Swinging());
            Swing();
            Assert.Equal(new[] { 1, 2, 3, 1 }, hits);
            Assert.False(attack.CanAttack);
        }

        [Fact]
        public void DropIsWeightedAndAnEntryWithoutPrefabDropsNothing()
        {
            // The fixed seed makes the 60 weighted draws the same on every run.
            Random.InitState(7);
            Transform never = Prefab("Never"), coin = Prefab("Coin");
            // With weights 0, 1 and 1, the coin is expected on about half of 60 draws, roughly 30,
            // so the range 15 to 45 is allowed. The null-prefab entry takes the other draws but
            // spawns nothing.
            var drops = Make<EnemyDropSpawner>("Enemy", ("enemyDropBag", Bag((never, 0), (coin, 1), (null, 1))));
            EngineHost.Set(drops, "spawner", drops.gameObject.AddComponent<PoolBossSpawner>());
            EngineHost.Frames(1);

            for (int i = 0; i < 60; i++) drops.SpawnFromBag();

            Assert.Equal(0, Spawned(never));
            Assert.InRange(Spawned(coin), 15, 45);
        }

        [Fact]
        public void AGradualFlashLastsItsDurationAndAnInterruptedFreezeGivesTimeBack()
        {
            var enemy = Make<SpriteRenderer>("Enemy");
            var flash = enemy.gameObject.AddComponent<FlashMaterialModifier>();
            EngineHost.Set(flash, "myRend", enemy);
            EngineHost.Set(flash, "duration", 1f);
            flash.isInstant = false;
            flash.Flash();
            // At 0.4 of a 1-second gradual flash, _FillPhase is expected between 0.3 and 0.5. By
            // 1.1 seconds it is back at exactly 0.
            EngineHost.Seconds(0.4f);
            Assert.InRange(enemy.GetMaterialFloatValue("_FillPhase"), 0.3f, 0.5f);
            EngineHost.Seconds(0.7f);
            Assert.Equal(0f, enemy.GetMaterialFloatValue("_FillPhase"));

            var freeze = Make<FreezeFrame>("Freeze", ("duration", 2f), ("freezeTimeScale", 0.1f));
            freeze.CanFreeze = true;
            // The freeze lasts 2 seconds, but interrupting it restores timeScale to 1 at once,
            // without waiting.
            freeze.StartFreezeFrame();
            Assert.Equal(0.1f, Time.timeScale);
            freeze.InterruptFreezeFrame();
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void TimerTickEventTicksAfterTheDelayUntilItsLimit()
        {
            var ticks = 0;
            var onTick = new UnityEvent();
            onTick.AddListener(() => ticks++);
            Make<TimerTickEvent>("Timer", ("onTimerTick", onTick), ("playOnAwake", true),
                ("initialDelay", 1f), ("repeatDelay", 0.5f), ("tickLimit", 3));

            // Nothing ticks before the 1-second initial delay. By 1.1 seconds one tick has fired.
            // Five more seconds at a 0.5-second repeat would allow many more, but the count stops
            // at the tickLimit of 3.
            EngineHost.Seconds(0.9f, 0.1f);
            Assert.Equal(0, ticks);
            EngineHost.Seconds(0.2f, 0.1f);
            Assert.Equal(1, ticks);
            EngineHost.Seconds(5f, 0.1f);
            Assert.Equal(3, ticks);
        }
    }
}
