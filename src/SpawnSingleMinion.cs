/*
 * Uses the same guard as SpawnMinionsUntilMax but asks the MinionSpawner for a single enemy. A
 * missing spawner object logs an error and fails; otherwise the task succeeds right after the
 * call.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;

[TaskCategory("LaLunaSangre")]
[TaskDescription(" ")]
public class SpawnSingleMinion : Action
{
    public SharedGameObject minionSpawner;
    public override TaskStatus OnUpdate()
    {
        if (minionSpawner == null || minionSpawner.Value == null)
        {
            Debug.LogError("There is no object assigned as minionSpawner.");
            return TaskStatus.Failure;
        }

        MinionSpawner spawner = minionSpawner.Value.GetComponent<MinionSpawner>();
        spawner.SpawnSingleEnemy();

        return TaskStatus.Success;
    }

}
