/*
 * Asks the MinionSpawner on the shared spawner object to spawn until its maximum. It logs an error
 * and fails when no spawner object is set, and succeeds otherwise.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using com.ootii.Messages;

[TaskCategory("LaLunaSangre")]
[TaskDescription(" ")]
public class SpawnMinionsUntilMax : Action
{
    public SharedGameObject minionSpawner;
    public override TaskStatus OnUpdate()
    {
        if(minionSpawner == null || minionSpawner.Value == null)
        {
            Debug.LogError("There is no object assigned as minionSpawner.");
            return TaskStatus.Failure;
        }

        // The object must carry a MinionSpawner, because only the object itself is null-checked.
        MinionSpawner spawner = minionSpawner.Value.GetComponent<MinionSpawner>();
        spawner.SpawnUntilMax();

        return TaskStatus.Success;
    }
    
}
