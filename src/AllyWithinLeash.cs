/*
 * Condition that succeeds while this object is closer than leashDistance to the shared target,
 * moving the A* agent's target object onto the target each time. Once the target is out of range
 * it fails and leaves the agent's target where it was.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskDescription(" ")]
[TaskCategory("LaLunaSangre/Ally")]
public class AllyWithinLeash : Conditional
{
    public SharedTransform target;
    public SharedFloat leashDistance;
    AIPathAgent aiPathAgent;
    float currentDistance;
    
    public override void OnStart()
    {
        base.OnStart();
        aiPathAgent = gameObject.GetComponent<AIPathAgent>();
        aiPathAgent.RemovePath();
        // The shared target must already be set when the task starts, because its Value is read
        // without a null check.
        aiPathAgent.target.transform.position = target.Value.position;
    }

    public override TaskStatus OnUpdate()
    {
        currentDistance = Vector2.Distance(transform.position, target.Value.position);

        if (currentDistance < leashDistance.Value)
        {
            aiPathAgent.target.transform.position = target.Value.position;
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

    public override void OnReset()
    {
        base.OnReset();
        currentDistance = 0;
    }
    
}
