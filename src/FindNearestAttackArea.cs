/*
 * Reads the attack areas held by an AttackAreaFinder on the shared finder object, picks the one
 * closest to this agent and writes its transform into the shared nearestAttackArea. If the shared
 * self reference is empty, it is first filled with this task's own object. The area list is
 * cleared and refilled on each update, so it matches the finder's current areas.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Pathfinding;

[TaskCategory("LaLunaSangre")]
[TaskDescription(" ")]
public class FindNearestAttackArea : Action
{
   
    public SharedGameObject _attackAreaFinder;
    public SharedTransform _nearestAttackArea;
    public SharedGameObject _myGameObject;

    List<GameObject> attackAreas = new List<GameObject>();

    GameObject attackAreaFinder
    {
        get { return _attackAreaFinder.Value; }
        set { _attackAreaFinder.Value = value; }
    }

    Transform nearestAttackArea
    {
        get { return _nearestAttackArea.Value; }
        set { _nearestAttackArea.Value = value; }
    }

    GameObject myGameObject
    {
        get { return _myGameObject.Value; }
        set { _myGameObject.Value = value; }
    }

    public override TaskStatus OnUpdate()
    {

        if(myGameObject == null)
        {
            myGameObject = transform.gameObject;
        }
        
        AttackAreaFinder finder = attackAreaFinder.GetComponent<AttackAreaFinder>();
        
        attackAreas.Clear();
        attackAreas.AddRange(finder.attackAreas);

        // Starts from index 0; with no areas there is nothing to pick.
        if (attackAreas.Count == 0)
            return TaskStatus.Failure;
        int nearest = 0;
        float distance;
        // Squared distances keep the same order as real ones and skip a square root, so distances
        // 3 and 4 compare as 9 and 16.
        distance = (attackAreas[0].transform.position - myGameObject.transform.position).sqrMagnitude;

        for (int i = 1; i < attackAreas.Count; i++)
        {
            //find magnitude of area i and the object
            float newDistance = (attackAreas[i].transform.position - myGameObject.transform.position).sqrMagnitude;

            //compare the magnitude of current area and save the value near to object
            if (newDistance < distance)
            {
                //save new distance
                distance = newDistance;
                // The comparison is strict, so on a tie the earlier area in the finder's order is
                // kept.
                nearest = i;
            }
        }

        // The loop tracks only the index, and the transform is looked up once at the end.
        nearestAttackArea = attackAreas[nearest].transform;

        return TaskStatus.Success;
    }
}
