// Stand-in for NodeCanvas's tasks (Task, ActionTask, ConditionTask): lets the game's tasks run here without the
// plug-in. No graph is built; the host runs a task as its graph would (Execute / CheckCondition, see below).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace NodeCanvas.Framework
{
    public enum Status { Resting, Running, Success, Failure }

    public abstract class Task
    {
        /// <summary>Events this task sent to its graph, for the host to read.</summary>
        public readonly List<string> SentEvents = new List<string>();

        protected Task()
        {
            // As Unity's serializer would: no BBParameter field is left null.
            foreach (var f in ParameterFields(GetType()))
                if (f.GetValue(this) == null) f.SetValue(this, Activator.CreateInstance(f.FieldType));
        }

        public Component agent { get; private set; }
        public IBlackboard blackboard { get; private set; }
        /// <summary>The graph owner on the agent's object, if any: it receives SendEvent.</summary>
        public GraphOwner ownerSystem { get; private set; }
        public string name { get { return GetType().Name; } }
        protected virtual string info { get { return name; } }
        protected virtual Type agentType { get { return null; } }

        static IEnumerable<FieldInfo> ParameterFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Task); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(BBParameter).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) yield return f;
        }

        /// <summary>Sets the agent (the component of the task's agent type on it) and binds the parameters to the blackboard.</summary>
        internal void Bind(Component newAgent, IBlackboard newBlackboard)
        {
            if (newAgent != null)
            {
                if (agentType != null && !agentType.IsInstanceOfType(newAgent)) newAgent = newAgent.GetComponent(agentType);
                agent = newAgent;
                ownerSystem = newAgent != null ? newAgent.GetComponent<GraphOwner>() : null;
            }
            if (newBlackboard != null) blackboard = newBlackboard;
            if (blackboard == null) return;
            foreach (var f in ParameterFields(GetType()))
                if (f.GetValue(this) is BBParameter p) p.bb = blackboard;
        }

        protected void SendEvent(string eventName)
        {
            SentEvents.Add(eventName);
            if (ownerSystem != null) ownerSystem.SendEvent(eventName);
        }

        /// <summary>Runs the routine on the agent's object, or on the hidden task runner when the agent has no script.</summary>
        protected Coroutine StartCoroutine(IEnumerator routine)
        {
            MonoBehaviour host = agent as MonoBehaviour;
            if (host == null && agent != null) host = agent.GetComponent<MonoBehaviour>();
            if (host == null) host = TaskRunner.Instance;
            return host.StartCoroutine(routine);
        }
    }

    /// <summary>
    /// Host: Execute(agent, blackboard) calls OnExecute; while running, OnUpdate is called once each later host frame
    /// until EndAction. Read status, isRunning and elapsedTime; Interrupt() stops it as a graph leaving the node would.
    /// </summary>
    public abstract class ActionTask : Task
    {
        int startFrame;

        public Status status { get; private set; }
        public bool isRunning { get { return status == Status.Running; } }

        protected virtual void OnExecute() { }
        protected virtual void OnUpdate() { }
        protected virtual void OnStop() { }

        public Status Execute(GameObject agent, IBlackboard blackboard = null) { return Execute(agent != null ? agent.transform : null, blackboard); }
        public Status Execute(Component agent, IBlackboard blackboard = null)
        {
            if (isRunning) return status;
            Bind(agent, blackboard);
            status = Status.Running;
            startFrame = Time.frameCount;
            TaskRunner.Add(this);
            OnExecute();
            return status;
        }

        internal void Tick()
        {
            if (isRunning && Time.frameCount != startFrame) OnUpdate();
        }

        protected void EndAction() { EndAction(true); }
        protected void EndAction(bool success)
        {
            if (!isRunning) return;
            Finish(success ? Status.Success : Status.Failure);
        }

        void Finish(Status result)
        {
            status = result;
            TaskRunner.running.Remove(this);
            OnStop();
        }
    }

    public abstract class ActionTask<T> : ActionTask where T : class
    {
        public new T agent { get { return base.agent as T; } }
        protected override Type agentType { get { return typeof(T); } }
    }

    /// <summary>
    /// Host: CheckCondition(agent, blackboard) enables the task (OnEnable) the first time, then returns OnCheck(),
    /// or the value given to YieldReturn during the current frame; invert flips the result. Disable() calls OnDisable.
    /// </summary>
    public abstract class ConditionTask : Task
    {
        public bool invert;
        int yieldFrame = -1;
        bool yieldValue;

        public bool isActive { get; private set; }

        protected virtual bool OnCheck() { return true; }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        protected void YieldReturn(bool value)
        {
            if (!isActive) return;
            yieldValue = value;
            yieldFrame = Time.frameCount;
        }

        public void Enable(Component agent, IBlackboard blackboard = null)
        {
            Bind(agent, blackboard);
            if (isActive) return;
            isActive = true;
            if (ownerSystem != null) ownerSystem.listeners.Add(this);
            OnEnable();
        }

        public bool CheckCondition(Component agent = null, IBlackboard blackboard = null)
        {
            if (agent != null || blackboard != null || !isActive) Enable(agent, blackboard);
            bool result = yieldFrame == Time.frameCount ? yieldValue : OnCheck();
            return invert ? !result : result;
        }
    }

    /// <summary>Hidden object whose Update advances running actions; re-created after EngineHost.Reset.</summary>
    sealed class TaskRunner : MonoBehaviour
    {
        static TaskRunner instance;
        internal static readonly List<ActionTask> running = new List<ActionTask>();

        internal static TaskRunner Instance
        {
            get
            {
                if (instance == null)
                {
                    running.Clear();
                    var go = new GameObject("NodeCanvas Tasks");
                    go.hideFlags = HideFlags.HideAndDontSave;
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<TaskRunner>();
                }
                return instance;
            }
        }

        internal static void Add(ActionTask task)
        {
            var runner = Instance;
            if (!running.Contains(task)) running.Add(task);
        }

        void Update()
        {
            foreach (var task in running.ToArray()) task.Tick();
        }

        void OnDestroy() { running.Clear(); }
    }
}
