// Stand-in for plyGame's Actor, ActorClass and actor attributes: lets the game's scripts run here without the
// plug-in. Attribute values follow the class's current level; experience raises the level; Save/Load go to the
// active save slot in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using plyGame.Data;
using UnityEngine;

namespace plyGame
{
    public class Actor : MonoBehaviour
    {
        internal static readonly List<Actor> live = new List<Actor>();

        /// <summary>The actor's name for saving and look-ups; the GameObject's name when empty.</summary>
        public string actorName;
        public ActorClass actorClass;

        public string Name() { return string.IsNullOrEmpty(actorName) ? name : actorName; }

        void Awake() { live.Add(this); }
        void OnDestroy() { live.Remove(this); }

        /// <summary>Keeps the level and each attribute's base change under the key in the active save slot.</summary>
        public void Save(string key)
        {
            if (actorClass == null) return;
            var state = new SavedActor { level = actorClass.currLevel };
            foreach (var att in actorClass.attributes) state.changes[att.def.ident] = att.baseChange;
            PlayerPrefs.SetString(GameGlobal.SlotKey(key), JsonSerializer.Serialize(state, SavedActor.Options));
            PlayerPrefs.Save();
        }

        /// <summary>Restores what Save kept under the key; nothing changes when nothing was kept.</summary>
        public void Load(string key)
        {
            var text = PlayerPrefs.GetString(GameGlobal.SlotKey(key), "");
            if (actorClass == null || text == "") return;
            var state = JsonSerializer.Deserialize<SavedActor>(text, SavedActor.Options);
            actorClass.currLevel = state.level;
            foreach (var att in actorClass.attributes)
                att.baseChange = state.changes.TryGetValue(att.def.ident, out var change) ? change : 0f;
        }

        class SavedActor
        {
            internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
            public int level;
            public Dictionary<string, float> changes = new Dictionary<string, float>();
        }
    }

    /// <summary>An actor's class: its level, experience table and attributes.</summary>
    [Serializable]
    public class ActorClass
    {
        public int currLevel = 1;
        public int maxLevel = 10;
        /// <summary>Ident of the experience attribute.</summary>
        public string xpAttribute = "experience";
        /// <summary>Total experience for each level from level 2 on (levelXP[0] is level 2); when empty, xpPerLevel a level.</summary>
        public int[] levelXP = new int[0];
        public int xpPerLevel = 100;
        [SerializeField] List<ActorAttribute> attributeList = new List<ActorAttribute>();

        public List<ActorAttribute> attributes
        {
            get
            {
                foreach (var att in attributeList) ActorAttribute.owners.AddOrUpdate(att, this);
                return attributeList;
            }
        }

        public ActorAttribute XP { get { return GetAttribute(xpAttribute); } }

        public ActorAttribute GetAttribute(string ident)
        {
            return attributes.Find(a => a.def != null && a.def.ident == ident);
        }

        /// <summary>Total experience at which the level is reached.</summary>
        public int LevelToXP(int level)
        {
            if (level <= 1) return 0;
            if (levelXP != null && levelXP.Length > 0) return levelXP[Mathf.Min(level - 2, levelXP.Length - 1)];
            return xpPerLevel * (level - 1);
        }

        internal void CheckLevel()
        {
            var xp = XP;
            while (xp != null && currLevel < maxLevel && xp.Value >= LevelToXP(currLevel + 1)) currLevel++;
        }
    }

    /// <summary>An attribute of an actor class: its value at the class's level, plus base changes and bonuses.</summary>
    [Serializable]
    public class ActorAttribute
    {
        public ActorAttributeDef def;
        public float baseChange;
        public float simpleBonus;
        // The class an attribute belongs to, kept outside its fields so copies of a prefab get their own.
        internal static readonly ConditionalWeakTable<ActorAttribute, ActorClass> owners = new ConditionalWeakTable<ActorAttribute, ActorClass>();
        ActorClass owner { get { return owners.TryGetValue(this, out var o) ? o : null; } }

        public ActorAttribute() { }
        public ActorAttribute(ActorAttributeDef def) { this.def = def; }

        public float Value { get { return def.ValueAt(owner != null ? owner.currLevel : 1) + baseChange + simpleBonus; } }

        public void ChangeBaseValueBy(float amount)
        {
            baseChange += amount;
            if (owner != null && owner.xpAttribute == def.ident) owner.CheckLevel();
        }

        public void SetSimpleBonus(float value) { simpleBonus = value; }
        public void ChangeSimpleBonus(float amount) { simpleBonus += amount; }
    }

    /// <summary>The active save slot and the game session kept in it.</summary>
    public static class GameGlobal
    {
        static int activeSlot;

        public static void SetActiveSaveSlot(int slot) { activeSlot = slot; }

        /// <summary>Saves every actor in the scene under its Name() in the active slot.</summary>
        public static void SaveGameSession()
        {
            foreach (var actor in Actor.live.ToArray()) actor.Save(actor.Name());
        }

        public static void LoadGameSession()
        {
            foreach (var actor in Actor.live.ToArray()) actor.Load(actor.Name());
        }

        internal static string SlotKey(string key) { return "plyGame.slot" + activeSlot + "." + key; }
    }
}

namespace plyGame.Data
{
    /// <summary>What an attribute is: its names, icons and value by level.</summary>
    [Serializable]
    public class ActorAttributeDef
    {
        public string ident = "";
        public string screenName = "";
        public string shortName = "";
        public List<Sprite> sprites = new List<Sprite>();
        /// <summary>Value at level 1, and what each level above adds; levelValues, when set, gives it by level.</summary>
        public float startValue;
        public float perLevel;
        public float[] levelValues = new float[0];

        public float ValueAt(int level)
        {
            if (levelValues != null && levelValues.Length > 0) return levelValues[Mathf.Clamp(level - 1, 0, levelValues.Length - 1)];
            return startValue + perLevel * (level - 1);
        }
    }
}

// The game's scripts name these namespaces in using lines only.
namespace plyGame.UI { }
namespace plyBloxUI { }
