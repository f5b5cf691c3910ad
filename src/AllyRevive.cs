/*
 * Undoes AllyKnockdown by re-enabling path searching and movement on the A* agent and allowing
 * attacks and queued attacks again on PlayerAttack, then succeeds at once.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;


[TaskCategory("LaLunaSangre/Ally")]
[TaskDescription(" ")]
public class AllyRevive : Action
{
    AIPathAgent aiPathAgent;
    PlayerAttack playerAttack;
    float currentDistance;

    public override void OnStart()
    {
        base.OnStart();
        aiPathAgent = gameObject.GetComponent<AIPathAgent>();
        // Both components must be on this object, or OnUpdate throws on the missing one.
        playerAttack = gameObject.GetComponent<PlayerAttack>();
    }

    public override TaskStatus OnUpdate()
    {

        aiPathAgent.canSearch = true;
        aiPathAgent.canMove = true;
        playerAttack.CanAttack = true;
        playerAttack.CanQueueAttack = true;
        
        return TaskStatus.Success;
    }

    public override void OnReset()
    {
        base.OnReset();
    }
}
