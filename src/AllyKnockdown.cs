/*
 * Freezes the ally's pathfinding when it is knocked down. Movement and path searching are switched
 * off and the current path is dropped, and the task succeeds at once; AllyRevive switches both
 * back on.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskCategory("LaLunaSangre/Ally")]
[TaskDescription(" ")]
public class AllyKnockdown : Action
{
    AIPathAgent aiPathAgent;

    public override void OnStart()
    {
        base.OnStart();
        aiPathAgent = gameObject.GetComponent<AIPathAgent>();
    }

    public override TaskStatus OnUpdate()
    {
        aiPathAgent.canMove = false;
        aiPathAgent.canSearch = false;

        aiPathAgent.RemovePath();
        
        return TaskStatus.Success;
    }

    public override void OnReset()
    {
        base.OnReset();
    }
}
