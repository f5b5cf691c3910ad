using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the missions in progress: a claimed mission moves to the done list, and free slots are refilled from
/// the to-do list in order.
/// </summary>
public class MissionHandler : MonoBehaviour
{
    [SerializeField] MissionList missionsToDo;
    [SerializeField] MissionList missionsInProgress;
    [SerializeField] MissionList missionsDone;

    [SerializeField] int maxMissionsInProgress = 3;

    public void CheckAndUpdateInProgressMission()
    {
        var toDoList = missionsToDo.GetMissionList();
        var inProgressList = missionsInProgress.GetMissionList();
        while (inProgressList.Count < maxMissionsInProgress && toDoList.Count > 0)
        {
            var mission = toDoList[0];
            toDoList.RemoveAt(0);
            // A mission starts from nothing when it takes a slot.
            mission.ResetProgress();
            inProgressList.Add(mission);
        }
    }

    public void TransferDoneMissionFromInProgress(Mission mission)
    {
        missionsInProgress.GetMissionList().Remove(mission);
        missionsDone.GetMissionList().Add(mission);
        CheckAndUpdateInProgressMission();
    }
}
