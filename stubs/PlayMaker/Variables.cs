// Stand-in for PlayMaker's FSM variables: named values (FsmString, FsmInt, ...) that hold their value, and an
// FSM's variables looked up by name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    [Serializable]
    public abstract class NamedVariable
    {
        public string Name;
        public bool UseVariable { get; set; }
        /// <summary>Set to "None" in the editor: a variable wanted but none chosen.</summary>
        public bool IsNone { get { return UseVariable && string.IsNullOrEmpty(Name); } }
    }

    [Serializable]
    public class FsmString : NamedVariable
    {
        public string Value { get; set; } = "";
        public FsmString() { }
        public FsmString(string value) { Value = value; }
        public static implicit operator FsmString(string value) { return new FsmString(value); }
    }

    [Serializable]
    public class FsmInt : NamedVariable
    {
        public int Value { get; set; }
        public FsmInt() { }
        public FsmInt(int value) { Value = value; }
        public static implicit operator FsmInt(int value) { return new FsmInt(value); }
    }

    [Serializable]
    public class FsmFloat : NamedVariable
    {
        public float Value { get; set; }
        public FsmFloat() { }
        public FsmFloat(float value) { Value = value; }
        public static implicit operator FsmFloat(float value) { return new FsmFloat(value); }
    }

    [Serializable]
    public class FsmBool : NamedVariable
    {
        public bool Value { get; set; }
        public FsmBool() { }
        public FsmBool(bool value) { Value = value; }
        public static implicit operator FsmBool(bool value) { return new FsmBool(value); }
    }

    [Serializable]
    public class FsmObject : NamedVariable
    {
        public UnityEngine.Object Value { get; set; }
        public FsmObject() { }
        public FsmObject(UnityEngine.Object value) { Value = value; }
        public static implicit operator FsmObject(UnityEngine.Object value) { return new FsmObject(value); }
    }

    [Serializable]
    public class FsmGameObject : NamedVariable
    {
        public GameObject Value { get; set; }
        public FsmGameObject() { }
        public FsmGameObject(GameObject value) { Value = value; }
        public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject(value); }
    }

    /// <summary>An FSM's variables by name. Find* answers null for an unknown name; Get* adds it (as the FSM's
    /// editor would declare it) and keeps it, so the host can declare and set variables.</summary>
    [Serializable]
    public class FsmVariables
    {
        [SerializeField] List<NamedVariable> variables = new List<NamedVariable>();

        T Find<T>(string name) where T : NamedVariable { return variables.OfType<T>().FirstOrDefault(v => v.Name == name); }
        T Get<T>(string name) where T : NamedVariable, new()
        {
            var v = Find<T>(name);
            if (v == null) variables.Add(v = new T { Name = name, UseVariable = true });
            return v;
        }

        public FsmString FindFsmString(string name) { return Find<FsmString>(name); }
        public FsmBool FindFsmBool(string name) { return Find<FsmBool>(name); }
        public FsmObject FindFsmObject(string name) { return Find<FsmObject>(name); }

        public FsmString GetFsmString(string name) { return Get<FsmString>(name); }
    }
}
