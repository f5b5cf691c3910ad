/*
 * Condition that picks an enemy within aggro range from the objects carrying the given tag, stores
 * it in the shared enemyTarget and moves the A* agent's target object onto it so later movement
 * tasks head there. The tagged list is gathered once per task start, so objects tagged after that
 * are not seen until the task restarts. With no enemy in range it fails, or keeps running when
 * isRunUntilSuccess is set.
 */
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskDescription(" ")]
[TaskCategory("LaLunaSangre/Ally")]
public class AllyFoundEnemy : Conditional
{
    public SharedTransform enemyTarget;
    public SharedString enemyTag;
    public SharedFloat aggroDistance;
    
    // keep running instead of failing while no enemy is found
    public SharedBool isRunUntilSuccess;

    List<GameObject> enemies;
    AIPathAgent aiPathAgent;
    float currentDistance;
    Transform currentEnemy;

    public override void OnStart()
    {
        base.OnStart();
        aiPathAgent = gameObject.GetComponent<AIPathAgent>();
        aiPathAgent.RemovePath();
        // Snapshot of the tagged objects at start; entries destroyed later compare equal to null
        // and are skipped in GetNearEnemy.
        enemies = new List<GameObject>(GameObject.FindGameObjectsWithTag(enemyTag.Value));
    }

    public override TaskStatus OnUpdate()
    {
        // Overwritten every tick, so a previous target is cleared when no enemy is in range.
        enemyTarget.Value = GetNearEnemy();

        bool hasTarget = IsSharedTransformActive(enemyTarget);

        if (enemyTarget.Value == null)
        {
            if (isRunUntilSuccess.Value)
            {
                return TaskStatus.Running;
            }
            return TaskStatus.Failure;
        }
        
        aiPathAgent.target.transform.position = enemyTarget.Value.position;

        return TaskStatus.Success;
    }

    /// <summary>
    /// Returns the first enemy in range in list order, which is not always the nearest. Destroyed
    /// enemies in the list are passed over.
    /// </summary>
    Transform GetNearEnemy()
    {
        foreach (GameObject enemy in enemies)
        {
            if (enemy == null) continue;
            currentEnemy = enemy.transform;
            // Vector2 distance ignores z, and the range test is strict, so an enemy exactly at
            // aggroDistance does not count.
            currentDistance = Vector2.Distance(transform.position, currentEnemy.transform.position);
            if (currentDistance < aggroDistance.Value)
            {
                return currentEnemy;
            }
        }
        return null;
    }

    bool IsSharedTransformActive(SharedTransform sharedTransform)
    {
        if(sharedTransform == null || sharedTransform.Value == null || !sharedTransform.Value.gameObject.activeSelf)
        {
            return false;
        }
        return true;
    }
}
