/*
 * Compares the size of the shared minion list with the maximum. At or above the maximum the task
 * fails (succeeds when inverted), and below it the task succeeds (fails when inverted).
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;

using UnityEngine;

[TaskCategory("LaLunaSangre")]
[TaskDescription("Checks if spawned minion count has reached its maximum.")]
public class CanSpawnMinion : Conditional
{
    [SerializeField] SharedBool saveValue;
    [SerializeField] bool invertResult = false;
    [SerializeField] SharedTransformList minionList = new List<Transform>();
    [SerializeField] SharedInt maxSpawnedMinions = 3;

    public override TaskStatus OnUpdate()
    {
        // For example, 3 minions against a maximum of 3 count as full; saveValue, when given,
        // records true when full and false otherwise.
        if (minionList.Value.Count >= maxSpawnedMinions.Value)
        {
            if (saveValue != null) saveValue.Value = true;
            return invertResult ? TaskStatus.Success : TaskStatus.Failure;
        }
		else
        {
            if (saveValue != null) saveValue.Value = false;
            return invertResult ? TaskStatus.Failure : TaskStatus.Success;
		}
    }
}
