/*
 * Behavior Designer action that broadcasts the message named in the shared string through the
 * ootii dispatcher with zero delay, then reports success on the same tick.
 */
using com.ootii.Messages;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskCategory("LaLunaSangre")]
[TaskDescription(" ")]
public class AIMessageDispatcher : Action
{
    public SharedString eventName;

    string _eventName
    {
        get { return eventName.Value; }
        set { eventName.Value = value; }
    }
    public override TaskStatus OnUpdate()
    {
        MessageDispatcher.SendMessage(_eventName, 0f);
        return TaskStatus.Success;
    }
}
