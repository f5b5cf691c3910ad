// Stand-in for Core GameKit's world variables (WorldVariable, WorldVariableTracker, InGameWorldVariable, listeners, modifiers): lets the game's scripts run here without the plug-in.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>A world variable as the scene defines it: the GameObject's name is the variable's name.</summary>
    public class WorldVariable : MonoBehaviour
    {
        public WorldVariableTracker.VariableType varType = WorldVariableTracker.VariableType.Int;
        public int startingValue;
        public float startingValueFloat;
        /// <summary>Limits honoured by SetIntValueIfAllowed / SetFloatValueIfAllowed and modifiers.</summary>
        public bool hasMinValue, hasMaxValue;
        public float minValue, maxValue;
    }

    /// <summary>The running value of one world variable, made from its WorldVariable on first use.</summary>
    public class InGameWorldVariable
    {
        readonly WorldVariable definition;
        readonly string variableName;
        readonly WorldVariableTracker.VariableType type;
        int intValue;
        float floatValue;

        internal InGameWorldVariable(WorldVariable source)
        {
            definition = source;
            variableName = source.name;
            type = source.varType;
            intValue = source.startingValue;
            floatValue = source.startingValueFloat;
        }

        public int CurrentIntValue
        {
            get { return type == WorldVariableTracker.VariableType.Int ? intValue : (int)floatValue; }
            set { Store(value, value); }
        }

        public float CurrentFloatValue
        {
            get { return type == WorldVariableTracker.VariableType.Float ? floatValue : intValue; }
            set { Store(value, null); }
        }

        /// <summary>Sets the value kept within the variable's min and max.</summary>
        public void SetIntValueIfAllowed(int value)
        {
            float limited = Limit(value);
            Store(limited, limited == value ? value : Mathf.RoundToInt(limited));
        }
        public void SetFloatValueIfAllowed(float value) { Store(Limit(value), null); }

        float Limit(float value)
        {
            if (definition.hasMinValue && value < definition.minValue) value = definition.minValue;
            if (definition.hasMaxValue && value > definition.maxValue) value = definition.maxValue;
            return value;
        }

        void Store(float value, int? exact)
        {
            int oldInt = CurrentIntValue;
            float old = CurrentFloatValue;
            if (type == WorldVariableTracker.VariableType.Int) intValue = exact ?? Mathf.RoundToInt(value);
            else floatValue = value;
            foreach (var l in Object.FindObjectsOfType<WorldVariableListener>())
            {
                if (l.variableName != variableName) continue;
                if (type == WorldVariableTracker.VariableType.Int) l.UpdateValue(intValue, oldInt);
                else l.UpdateFloatValue(floatValue, old);
            }
        }
    }

    /// <summary>Keeps the level's world variables by name; a hidden scene object holds them.</summary>
    public class WorldVariableTracker : MonoBehaviour
    {
        public enum VariableType { Int, Float }

        static WorldVariableTracker instance;
        readonly Dictionary<string, InGameWorldVariable> variables = new Dictionary<string, InGameWorldVariable>();

        /// <summary>Variables are made from their definitions when first asked for, so there is no loading phase.</summary>
        public static bool IsInitializing { get { return false; } }

        static WorldVariableTracker Instance
        {
            get
            {
                if (!instance) instance = FindObjectOfType<WorldVariableTracker>();
                if (!instance) instance = new GameObject("WorldVariableTracker") { hideFlags = HideFlags.HideInHierarchy }.AddComponent<WorldVariableTracker>();
                return instance;
            }
        }

        /// <summary>The named variable, or null (with an error logged) when the scene defines none.</summary>
        public static InGameWorldVariable GetWorldVariable(string variableName)
        {
            var vars = Instance.variables;
            if (vars.TryGetValue(variableName ?? "", out var found)) return found;
            foreach (var def in FindObjectsOfType<WorldVariable>())
                if (def.name == variableName) return vars[variableName] = new InGameWorldVariable(def);
            Debug.LogError("Could not find World Variable '" + variableName + "'.");
            return null;
        }

        /// <summary>Applies a modifier (set or add) within the variable's limits. The transform is where a
        /// changed-value display would appear; nothing is shown here.</summary>
        public static void ModifyPlayerStat(WorldVariableModifier modifier, Transform trans)
        {
            var variable = GetWorldVariable(modifier._statName);
            if (variable == null) return;
            if (modifier._varTypeToUse == VariableType.Int)
            {
                var amt = modifier._modValueIntAmt;
                variable.SetIntValueIfAllowed(amt.curModMode == KillerVariable.ModMode.Add ? variable.CurrentIntValue + amt.Value : amt.Value);
            }
            else
            {
                var amt = modifier._modValueFloatAmt;
                variable.SetFloatValueIfAllowed(amt.curModMode == KillerVariable.ModMode.Add ? variable.CurrentFloatValue + amt.Value : amt.Value);
            }
        }
    }

    /// <summary>Told of every change of the variable named variableName while it is active.</summary>
    public class WorldVariableListener : MonoBehaviour
    {
        public string variableName;
        public virtual void UpdateValue(int newValue, int oldVal) { }
        public virtual void UpdateFloatValue(float newValue, float oldVal) { }
    }

    /// <summary>A change to one world variable, applied by WorldVariableTracker.ModifyPlayerStat.</summary>
    public class WorldVariableModifier
    {
        public string _statName;
        public WorldVariableTracker.VariableType _varTypeToUse;
        public KillerInt _modValueIntAmt = new KillerInt(0);
        public KillerFloat _modValueFloatAmt = new KillerFloat(0f);

        public WorldVariableModifier(string statName, WorldVariableTracker.VariableType varType)
        {
            _statName = statName;
            _varTypeToUse = varType;
        }
    }

    [System.Serializable]
    public class KillerVariable
    {
        public enum ModMode { Set, Add }
        public ModMode curModMode = ModMode.Set;
    }

    [System.Serializable]
    public class KillerInt : KillerVariable
    {
        [SerializeField] int value;
        public KillerInt() { }
        public KillerInt(int value) { this.value = value; }
        public int Value { get { return value; } set { this.value = value; } }
    }

    [System.Serializable]
    public class KillerFloat : KillerVariable
    {
        [SerializeField] float value;
        public KillerFloat() { }
        public KillerFloat(float value) { this.value = value; }
        public float Value { get { return value; } set { this.value = value; } }
    }
}
