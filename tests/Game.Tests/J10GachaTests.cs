/*
 * Runs the gacha flow on the stub engine. Build wires an item database holding one sword, a hero
 * with a character screen and inventory, and a collection slot whose equip event drives an
 * equipper and the hero's stat refresh. It also sets up the reward, session and collection save
 * objects. xUnit makes a new instance for each fact, so each fact starts from its own Build, and
 * the second fact calls Build again after a single scene load. Rewards advance engine time before
 * asserting, and the expected levels and values follow ActorClass's experience table.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using Devdog.InventoryPro;
using DoozyUI;
using Gacha;
using GarleLin;
using PathologicalGames;
using plyGame;
using plyGame.Data;
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J10GachaTests : Scene
    {
        /// <summary>
        /// Objects from the latest Build that the facts drive and inspect; the second fact's second
        /// Build replaces them all.
        /// </summary>
        Actor hero; InventoryUI collection; RewardAdapter reward; ActorItemRewardUI rewardUI;
        UpgradeableItemCollectionSlot slot; InventoryItemContextMenu menu; CollectionSaveLoad collectionSave;

        public J10GachaTests() { Build(); }

        // A sword (common; attack, health, experience) levels up every 2 XP up to level 3.
        void Build()
        {
            // The sword's actor class starts at 5 attack and 20 health; with xpPerLevel 2 and
            // maxLevel 3, 2 XP reaches level 2 and 4 XP reaches level 3, the cap.
            var actorPrefab = Prefab("SwordActor");
            actorPrefab.AddComponent<Actor>().actorClass = Class(5, 20);
            // The prefab's only child; once the sword is worn, the first fact expects exactly one
            // child under the effect object.
            new GameObject("Glow").transform.SetParent(actorPrefab.transform);
            var sword = Prefab("sword").AddComponent<UpgradeableItem>();
            (sword.ID, sword.rarity, sword.actorPrefab) = (1u, ScriptableObject.CreateInstance<ItemRarity>(), actorPrefab.transform);
            var db = ScriptableObject.CreateInstance<ItemDatabase>();
            db.items = new[] { sword };
            Make<ItemManager>("ItemManager", ("sceneItemDatabase", db));

            // The hero is level 1 with 10 attack, so wearing the level 3 sword (7 attack) gives
            // the 17 that the first fact checks.
            hero = Make<Actor>("Tristan", ("actorClass", Class(10, 100)));
            var heroUI = Make<CharacterUI>("TristanUI", ("collectionName", "Tristan"));
            Make<EquippableSlot>("Accessory").transform.SetParent(heroUI.transform);
            var player = Make<InventoryPlayer>("Player", ("characterUI", heroUI));
            Make<PlayerInventoryManager>("Inventories", ("playerInventories", new List<InventoryPlayer> { player }));
            var statInit = Make<EquippedItemStatInit>("StatInit", ("actor", hero), ("excludeAttributes", new List<string> { "experience" }));

            collection = Make<InventoryUI>("Collection");
            menu = Make<InventoryItemContextMenu>("ContextMenu", ("element", Make<UIElement>("Menu")));
            collection.gameObject.AddComponent<GachaInventoryUI>().contextMenu = menu;
            slot = Make<UpgradeableItemCollectionSlot>("Slot0", ("itemCollection", collection));
            slot.transform.SetParent(collection.transform);
            var equipper = Make<InventoryItemEquipper>("Equipper", ("itemSlot", slot));
            // Added in this order, so the equipper runs before the hero's stats are refreshed.
            slot.OnEquip.AddListener(equipper.Equip);
            slot.OnEquip.AddListener(statInit.ForceUpdateActorBonusValues);

            Make<ActorItemManager>("ActorItems");
            var actorItem = Make<ActorItem>("ActorItem", ("bar", Make<Image>("Bar")));
            rewardUI = Make<ActorItemRewardUI>("RewardUI", ("newItem", new GameObject("New").transform),
                ("amountText", Make<FormattedText>("Amount", ("target", Make<TextMeshProUGUI>("Text")))), ("updateExperienceDelay", 0.1f), ("actorItem", actorItem));
            reward = Make<RewardAdapter>("Reward");
            reward.OnInit.AddListener(rewardUI.Repaint);
            Make<SessionSaveLoad>("Session");
            collectionSave = Make<CollectionSaveLoad>("CollectionSave", ("collection", collection),
                ("provider", Make<PlayerPrefsCollectionSaverLoader>("Saver", ("collection", collection))));
            EngineHost.Frames(2);
        }

        static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            // Kept inactive so it serves as a template rather than a live object in the scene.
            go.SetActive(false);
            return go;
        }

        static ActorClass Class(float attack, float health)
        {
            // ValueAt gives startValue plus perLevel for each level above 1, so an attack of 5
            // with perLevel 1 reads 5, 6 and 7 at levels 1 to 3.
            ActorAttribute Att(string id, float start, float perLevel) => new ActorAttribute(new ActorAttributeDef { ident = id, startValue = start, perLevel = perLevel });
            var c = new ActorClass { xpPerLevel = 2, maxLevel = 3 };
            // attributeList is a private serialized field with no setter, hence EngineHost.Set.
            // Reading the attributes property later records each attribute's owner, which is what
            // makes Value follow this class's level.
            EngineHost.Set(c, "attributeList", new List<ActorAttribute> { Att("attack", attack, 1), Att("health", health, 5), Att("experience", 0, 0) });
            return c;
        }

        void Reward(string id, int amount)
        {
            reward.PushRewardData(id, amount);
            rewardUI.StartAnimation();
            // The wait grows with the amount: 1 point waits 0.8 s and 4 points wait 2.6 s, and the
            // asserts that follow read state only after it.
            EngineHost.Seconds(amount * 0.6f + 0.2f);
        }

        [Fact]
        public void ARewardAddsTheSwordASecondLevelsItAndEquippingItRaisesTheHerosAttack()
        {
            string updated = null;
            // Keeps the payload of the last update message, which the fact expects to be the item
            // id.
            MessageDispatcher.AddListener("ACTOR_ITEM_UPDATED", m => updated = (string)m.Data);
            hero.gameObject.tag = "Player";
            var effect = Make<EquipAccessoryEffect>("Effect", ("actorTag", "Player"), ("indicator", Make<SpriteRenderer>("Indicator")));
            effect.LoadVFX();  // the hero's screen is open and nothing is worn yet
            Reward("sword", 1);
            Assert.Equal("sword", collection.items[0].name);
            Assert.True(EngineHost.Get<RectTransform>(rewardUI, "newItem").gameObject.activeSelf);
            var sword = ActorItemManager.instance.Find("sword").actorClass;
            // 1 XP is below LevelToXP(2) = 2, so the sword stays at level 1.
            Assert.Equal((1, 1f, "sword"), (sword.currLevel, sword.XP.Value, updated));

            // The fourth point comes at the max level and is dropped.
            Reward("sword", 4);
            Assert.Single(collection.items, i => i != null);
            // 1 + 4 points are offered, but XP reads 4: level 2 comes at 2 XP and level 3 at 4,
            // where the cap is reached. Attack is ValueAt(3) = 5 + 1 × 2 = 7.
            Assert.Equal((3, 4f, 7f), (sword.currLevel, sword.XP.Value, sword.GetAttribute("attack").Value));

            // A dispatcher switched off and on again reports the worn sword's attack once.
            var attacks = new List<int>();
            // Picks the attack attribute on the screen named Tristan, which is the collectionName
            // given to the hero's CharacterUI in Build.
            var dispatcher = Make<AttributeEquippedDispatcher>("AttackBonus", ("attributeIdent", "attack"), ("characterUIName", "Tristan"));
            dispatcher.OnFoundAttribute.AddListener(attacks.Add);
            EngineHost.Frames(2);
            // Switching the dispatcher off and on must not double its report: the fact expects
            // attacks to hold 7 just once.
            dispatcher.enabled = false;
            dispatcher.enabled = true;
            slot.TriggerContextMenu();
            menu.Equip();
            // Equipping takes the sword out of the collection, leaving slot 0 empty.
            Assert.Null(collection.items[0]);
            // The hero's own 10 at level 1 plus the sword's 7.
            Assert.Equal(10f + 7f, hero.actorClass.GetAttribute("attack").Value);
            // The worn sword's effect moves under the effect object and the indicator goes.
            effect.LoadVFX();
            EngineHost.Frames(3);
            Assert.Equal((1, false), (effect.transform.childCount, EngineHost.Get<SpriteRenderer>(effect, "indicator").enabled));
            EngineHost.Frames(3);
            Assert.Equal(new[] { 7 }, attacks);
        }

        [Fact]
        public void TheCollectionAndLevelsComeBackAfterAFreshLoad()
        {
            Reward("sword", 3);
            // A single load destroys every root object not kept by DontDestroyOnLoad, so Build
            // makes a fresh set and the collection is empty until Load.
            SceneManager.LoadScene("Gacha");
            Build();
            Assert.Null(collection.items[0]);
            collectionSave.Load();
            Assert.Equal("sword", collection.items[0].name);
            // 3 XP gives level 2: LevelToXP(2) = 2 ≤ 3 < LevelToXP(3) = 4.
            Assert.Equal(2, ActorItemManager.instance.Find("sword").actorClass.currLevel);
        }

        [Fact]
        public void ACurrencyRewardWithoutAnimationAddsToTheFundsAtOnce()
        {
            var ui = Make<CurrencyRewardUI>("Gems", ("isAnimate", false));
            // With isAnimate false, the 50 gems are expected in the funds without advancing any
            // frames.
            ui.Repaint("gems", 50);
            Assert.Equal(50, DBManager.GetFunds("gems"));
        }

        [Fact]
        public void OptionsSpawnUnderTheSpawnerAndDespawnBackToThePool()
        {
            var pool = Make<SpawnPool>("Options");
            // The spawner's spawnPool string matches the pool's object name, Options.
            var spawner = Make<ItemOptionSpawner>("Spawner", ("spawnPool", "Options"), ("optionPrefab", Prefab("Option").transform));
            spawner.Spawn();
            spawner.Spawn();
            Assert.Equal(2, spawner.transform.childCount);
            spawner.Despawn();
            Assert.Equal(0, spawner.transform.childCount);
            // Despawned options leave the spawner and sit under the pool's transform, so the pool
            // holds both.
            Assert.Equal(2, pool.transform.childCount);
        }
    }
}
