// Stand-in for NodeCanvas's blackboard, BBParameter and graph owners: lets the game's scripts run here without the
// plug-in. Variables are kept by name; owners record the events sent to them and pass them to listening tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Framework
{
    public interface IBlackboard
    {
        T GetValue<T>(string varName);
        void SetValue(string varName, object value);
    }

    /// <summary>Variables by name. SetValue adds a variable that is not there yet.</summary>
    public class Blackboard : MonoBehaviour, IBlackboard
    {
        readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public T GetValue<T>(string varName)
        {
            return variables.TryGetValue(varName, out var v) && v is T t ? t : default(T);
        }
        public void SetValue(string varName, object value) { variables[varName] = value; }
    }

    public abstract class BBParameter
    {
        /// <summary>Name of the blackboard variable this parameter reads and writes; empty for a value of its own.</summary>
        public string name;
        /// <summary>The blackboard it is bound to: set when the task runs with a blackboard.</summary>
        public IBlackboard bb { get; set; }
        public bool isBound { get { return !string.IsNullOrEmpty(name) && bb != null; } }
    }

    [Serializable]
    public class BBParameter<T> : BBParameter
    {
        T localValue;

        public BBParameter() { }
        public BBParameter(T value) { localValue = value; }

        public T value
        {
            get { return isBound ? bb.GetValue<T>(name) : localValue; }
            set { if (isBound) bb.SetValue(name, value); else localValue = value; }
        }

        public static implicit operator BBParameter<T>(T value) { return new BBParameter<T>(value); }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(name)) return "$" + name;
            return value == null ? "NULL" : value.ToString();
        }
    }

    /// <summary>A graph event as a task's event receiver gets it.</summary>
    public class EventData
    {
        public EventData(string name) { this.name = name; }
        public string name { get; }
    }

    /// <summary>
    /// Runs no graph. SendEvent / SendGlobalEvent are recorded in SentEvents and passed to the enabled condition tasks
    /// on this owner whose [EventReceiver] names a method taking EventData. StartBehaviour marks it running; the host
    /// ends it with Finish(success), which calls the callback given to StartBehaviour.
    /// </summary>
    public class GraphOwner : MonoBehaviour
    {
        /// <summary>Every event sent to all owners, for the host to read.</summary>
        public static readonly List<string> GlobalEvents = new List<string>();
        public readonly List<string> SentEvents = new List<string>();
        internal readonly List<Task> listeners = new List<Task>();
        IBlackboard bb;
        Action<bool> onFinish;

        public bool isRunning { get; private set; }

        public IBlackboard blackboard
        {
            get
            {
                if (bb == null) bb = GetComponent<Blackboard>() ?? gameObject.AddComponent<Blackboard>();
                return bb;
            }
            set { bb = value; }
        }

        public void StartBehaviour(Action<bool> callback)
        {
            isRunning = true;
            onFinish = callback;
        }

        public void Finish(bool success)
        {
            if (!isRunning) return;
            isRunning = false;
            var callback = onFinish;
            onFinish = null;
            callback?.Invoke(success);
        }

        public void SendEvent(string eventName)
        {
            SentEvents.Add(eventName);
            var data = new EventData(eventName);
            foreach (var task in listeners.ToList())
            {
                var receiver = task.GetType().GetCustomAttribute<EventReceiverAttribute>(true);
                if (receiver == null) continue;
                foreach (var method in receiver.eventMessages)
                {
                    var m = task.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(EventData) }, null);
                    m?.Invoke(task, new object[] { data });
                }
            }
        }

        public static void SendGlobalEvent(string eventName)
        {
            GlobalEvents.Add(eventName);
            foreach (var owner in FindObjectsOfType<GraphOwner>()) owner.SendEvent(eventName);
        }
    }
}

namespace NodeCanvas.BehaviourTrees
{
    public class BehaviourTreeOwner : NodeCanvas.Framework.GraphOwner { }
}
