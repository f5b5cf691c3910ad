// Stand-in for Behavior Designer's tasks, shared variables and BehaviorTree component: lets the game's tasks run
// here without the plug-in. No tree runs; the host starts and updates a task (StartTask / UpdateTask, see Task).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    /// <summary>Runs no tree: SendEvent is recorded in SentEvents for the host to read. The tree's variables
    /// are declared by the host (SetVariable) and shared with the tasks it binds to them.</summary>
    public class BehaviorTree : MonoBehaviour
    {
        public readonly List<string> SentEvents = new List<string>();
        [SerializeField] Dictionary<string, SharedVariable> variables = new Dictionary<string, SharedVariable>();
        public void SendEvent(string name) { SentEvents.Add(name); }
        public void SetVariable(string name, SharedVariable item) { variables[name] = item; }
        public SharedVariable GetVariable(string name) { variables.TryGetValue(name, out var v); return v; }
        public void SetVariableValue(string name, object value)
        {
            if (variables.TryGetValue(name, out var v)) v.SetValue(value);
            else Debug.LogError("Unable to set variable " + name + ": it does not exist on the tree.");
        }
    }

    [Serializable]
    public abstract class SharedVariable
    {
        public abstract object GetValue();
        public abstract void SetValue(object value);
    }

    [Serializable]
    public abstract class SharedVariable<T> : SharedVariable
    {
        public T Value { get; set; }
        public override object GetValue() { return Value; }
        public override void SetValue(object value) { Value = (T)value; }
        public override string ToString() { return Value == null ? "null" : Value.ToString(); }
    }

    [Serializable] public class SharedBool : SharedVariable<bool> { public static implicit operator SharedBool(bool value) { return new SharedBool { Value = value }; } }
    [Serializable] public class SharedInt : SharedVariable<int> { public static implicit operator SharedInt(int value) { return new SharedInt { Value = value }; } }
    [Serializable] public class SharedFloat : SharedVariable<float> { public static implicit operator SharedFloat(float value) { return new SharedFloat { Value = value }; } }
    [Serializable] public class SharedString : SharedVariable<string> { public static implicit operator SharedString(string value) { return new SharedString { Value = value }; } }
    [Serializable] public class SharedGameObject : SharedVariable<GameObject> { public static implicit operator SharedGameObject(GameObject value) { return new SharedGameObject { Value = value }; } }
    [Serializable] public class SharedTransform : SharedVariable<Transform> { public static implicit operator SharedTransform(Transform value) { return new SharedTransform { Value = value }; } }
    [Serializable] public class SharedTransformList : SharedVariable<List<Transform>> { public static implicit operator SharedTransformList(List<Transform> value) { return new SharedTransformList { Value = value }; } }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    [AttributeUsage(AttributeTargets.Class)] public class TaskCategoryAttribute : Attribute { public TaskCategoryAttribute(string category) { } }
    [AttributeUsage(AttributeTargets.Class)] public class TaskDescriptionAttribute : Attribute { public TaskDescriptionAttribute(string description) { } }

    /// <summary>
    /// Host: StartTask(gameObject) calls OnStart; each UpdateTask() calls OnUpdate and returns its TaskStatus, and
    /// calls OnEnd once the status is no longer Running (later calls return that status). Status holds the last one.
    /// </summary>
    public abstract class Task
    {
        protected Task()
        {
            // As the tree's serializer would: no shared-variable field is left null.
            for (var t = GetType(); t != null && t != typeof(Task); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(SharedVariable).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(this) == null)
                        f.SetValue(this, Activator.CreateInstance(f.FieldType));
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }
        public TaskStatus Status { get; private set; }

        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }
        public virtual void OnReset() { }

        public void StartTask(GameObject owner)
        {
            gameObject = owner;
            transform = owner != null ? owner.transform : null;
            Status = TaskStatus.Running;
            OnStart();
        }

        public TaskStatus UpdateTask()
        {
            if (Status != TaskStatus.Running) return Status;
            Status = OnUpdate();
            if (Status != TaskStatus.Running) OnEnd();
            return Status;
        }
    }

    public abstract class Action : Task { }
    public abstract class Conditional : Task { }
}

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    /// <summary>Base of the movement pack's tasks.</summary>
    public abstract class MovementTask : Action { }
}

namespace BehaviorDesigner.Runtime.Tasks.Movement.AstarPathfindingProject.AIPath
{
    /// <summary>Base of the movement tasks that steer an A* AIPath agent.</summary>
    public abstract class AIPathMovementAgent : MovementTask { }
}
