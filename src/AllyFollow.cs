/*
 * Keeps the A* agent chasing a shared transform. OnStart clears any old path, aims the agent's
 * target object at the followed transform (or at itself when none is set) and requests a path.
 * Each update then re-aims the target until the 2D distance drops under the agent's stop distance.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement.AstarPathfindingProject.AIPath;
using Pathfinding;

[TaskDescription(" ")]
[TaskCategory("LaLunaSangre/Ally")]
public class AllyFollow : AIPathMovementAgent
{
    public SharedTransform target;
    AIPathAgent aiPathAgent;
    Vector3 currentDistance;

    public override void OnStart()
    {
        base.OnStart();
        aiPathAgent = gameObject.GetComponent<AIPathAgent>();
        aiPathAgent.RemovePath();
        aiPathAgent.target.position = target.Value != null ? target.Value.position : aiPathAgent.transform.position;
        aiPathAgent.rotationSpeed = 0;
        aiPathAgent.canMove = true;
        aiPathAgent.SearchPath();

    }

    public override TaskStatus OnUpdate()
    {
        if(target.Value == null)
        {
            return TaskStatus.Failure;
        }

        // Checked before the target is moved, so arrival is measured against last frame's target
        // position.
        if (HasArrived2D())
        {
            return TaskStatus.Success;
        }
        
        aiPathAgent.target.position = target.Value.position;
        aiPathAgent.canMove = true;

        return TaskStatus.Running;
    }

    public override void OnReset()
    {
        base.OnReset();
    }

    bool HasArrived2D()
    {
        return Vector2.Distance(transform.position, aiPathAgent.target.position) < aiPathAgent.endReachedDistance;
    }
}
