// Stand-in for PlayMaker's Fsm, FsmStateAction, FsmEvent and FsmTime: no graph runs here; the host enters a
// state's actions on a PlayMakerFSM, the host's frames update them, and the events sent are kept for it to read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>An event, one per name.</summary>
    public sealed class FsmEvent
    {
        static readonly Dictionary<string, FsmEvent> byName = new Dictionary<string, FsmEvent>();
        public string Name { get; }
        FsmEvent(string name) { Name = name; }
        public static FsmEvent GetFsmEvent(string name)
        {
            if (!byName.TryGetValue(name, out var e)) byName[name] = e = new FsmEvent(name);
            return e;
        }
        public override string ToString() { return Name; }
    }

    public static class FsmTime
    {
        public static float RealtimeSinceStartup { get { return Time.realtimeSinceStartup; } }
    }

    /// <summary>One FSM of a PlayMakerFSM: its variables, the active state's actions, the events it got.</summary>
    [Serializable]
    public class Fsm
    {
        [SerializeField] FsmVariables variables = new FsmVariables();
        readonly List<FsmStateAction> actions = new List<FsmStateAction>();

        /// <summary>Every event sent to this FSM (by its actions or by SendEvent), in order.</summary>
        public readonly List<FsmEvent> SentEvents = new List<FsmEvent>();
        public FsmEvent LastEvent { get { return SentEvents.LastOrDefault(); } }
        /// <summary>The state last set by SetState.</summary>
        public string ActiveStateName { get; private set; }

        public MonoBehaviour Owner { get; internal set; }
        public GameObject GameObject { get { return Owner == null ? null : Owner.gameObject; } }
        public FsmVariables Variables { get { return variables; } }
        public FsmString GetFsmString(string name) { return variables.GetFsmString(name); }

        public void Event(FsmEvent fsmEvent) { if (fsmEvent != null) SentEvents.Add(fsmEvent); }
        public void Event(string eventName) { if (!string.IsNullOrEmpty(eventName)) Event(FsmEvent.GetFsmEvent(eventName)); }

        /// <summary>Leaves the active state and records the named one as active (its actions are the host's to enter).</summary>
        public void SetState(string stateName) { Exit(); ActiveStateName = stateName; }

        /// <summary>Host: leaves the active state, then enters these actions as the state would: fields left null get
        /// the values scene loading gives (empty variables, empty arrays), Awake the first time, then OnEnter. Each
        /// frame after, OnUpdate and OnLateUpdate run on those not finished.</summary>
        public void Enter(params FsmStateAction[] stateActions)
        {
            Exit();
            actions.AddRange(stateActions);
            foreach (var a in stateActions)
            {
                a.Fsm = this;
                a.Finished = false;
                if (!a.awoken) { a.awoken = true; AsLoaded(a); a.Awake(); }
            }
            foreach (var a in stateActions) if (actions.Contains(a)) a.OnEnter();
        }

        /// <summary>Host: leaves the active state, calling OnExit on its actions.</summary>
        public void Exit()
        {
            var leaving = actions.ToList();
            actions.Clear();
            foreach (var a in leaving) a.OnExit();
        }

        internal void Update() { foreach (var a in actions.ToList()) if (!a.Finished && actions.Contains(a)) a.OnUpdate(); }
        internal void LateUpdate() { foreach (var a in actions.ToList()) if (!a.Finished && actions.Contains(a)) a.OnLateUpdate(); }

        static void AsLoaded(FsmStateAction action)
        {
            for (var t = action.GetType(); t != typeof(FsmStateAction); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(action) != null) continue;
                    if (typeof(NamedVariable).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(action, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType.IsArray) f.SetValue(action, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
        }
    }

    /// <summary>An action of a state. The host runs it through PlayMakerFSM.Enter (see Fsm.Enter).</summary>
    public abstract class FsmStateAction
    {
        internal bool awoken;
        public Fsm Fsm { get; internal set; }
        public GameObject Owner { get { return Fsm == null ? null : Fsm.GameObject; } }
        /// <summary>Whether Finish was called since the action was entered.</summary>
        public bool Finished { get; internal set; }

        public virtual void Reset() { }
        public virtual void Awake() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public virtual void OnLateUpdate() { }
        public virtual void OnExit() { }
        public void Finish() { Finished = true; }
    }
}
