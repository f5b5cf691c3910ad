/*
 * Hands the shared target to this object's AIDirectionHandler, whose Update then turns the lookers
 * toward it. The task fails when the shared target is empty and otherwise succeeds at once.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskCategory("LaLunaSangre/Ally")]
[TaskDescription(" ")]
public class AllyFaceTarget : Action
{

    public SharedTransform target;
    AIDirectionHandler directionHandler;
    Vector3 currentDistance;

    public override void OnStart()
    {
        base.OnStart();
        // Fetched on every start; the object needs an AIDirectionHandler or the assignment in
        // OnUpdate throws.
        directionHandler = gameObject.GetComponent<AIDirectionHandler>();
    }

    public override TaskStatus OnUpdate()
    {

        if (target.Value == null)
        {
            return TaskStatus.Failure;
        }

        directionHandler.Target = target.Value;

        return TaskStatus.Success;
    }

    public override void OnReset()
    {
        base.OnReset();
    }

    /// <summary>
    /// True when the origin is left of the target.
    /// </summary>
    bool IsLeftOfTarget(Transform origin, Transform target)
    {
        return origin.position.x < target.position.x;
    }
}
