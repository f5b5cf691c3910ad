/*
 * Condition that reads isLanded from the EnemyLandedEvent on the shared object on each tick. It
 * returns Success once isLanded is true and Running before that, so the task waits instead of
 * failing.
 */
using UnityEngine;

using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;

[TaskCategory("LaLunaSangre")]
[TaskDescription("Checks if an enemy has already landed once, with reference to EnemyLanded script.")]
public class IsEnemyLanded : Conditional
{
    [SerializeField] SharedGameObject enemyLanded;
    
    public override TaskStatus OnUpdate()
    {
        EnemyLandedEvent enemyLandedScript = enemyLanded.Value.GetComponent<EnemyLandedEvent>();
        if(enemyLandedScript.isLanded == true)
        {
            return TaskStatus.Success;
        }
		else
        {
            return TaskStatus.Running;
		}
	}
}
