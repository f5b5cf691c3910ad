/*
 * Ties the mission list to its status slots: on start it refreshes the in-progress missions, and
 * outside gameplay it folds the run's recorded statistics into each mission's progress.
 * DisplayStatus fills one slot per in-progress mission, and FinishMission hands a mission to the
 * handler, pays its reward and redraws. Start must run before the other methods, since
 * inProgressList stays null until then.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MissionStatus : MonoBehaviour
{
    [SerializeField] bool isInGameDisplay;

    [SerializeField] MissionHandler missionHandler;

    [SerializeField] MissionList missionsInProgress;
    [SerializeField] MissionStatusDisplay[] displays;

    [SerializeField] ShopFundsHelper shopFunds;

    List<Mission> toDoList;
    List<Mission> inProgressList;

    private void Start()
    {
        missionHandler.CheckAndUpdateInProgressMission();
        
        inProgressList = missionsInProgress.GetMissionList();
        // During gameplay the statistics stay pending, and the display adds them on the fly
        // instead.
        if (isInGameDisplay == false)
        {
            UpdateStatus();
        }
    }


    public void DisplayStatus()
    {
        int index = 0;
        // Assumes displays has at least as many entries as there are missions in progress, or
        // indexing throws. Slots past the missions in progress are hidden.
        for (int i = 0; i < displays.Length; i++)
            displays[i].gameObject.SetActive(i < inProgressList.Count);
        foreach (var mission in inProgressList)
        {
            displays[index].DisplayStatus(mission, isInGameDisplay);

            index++;
        }
    }

    public void UpdateStatus()
    {
        foreach (var mission in inProgressList)
        {
            int runStatistic = MonoSingleton<PlaythroughStatsManager>.Instance.GetStatistic(mission._MissionType.Objective);
            mission.AddProgress(runStatistic);
        }
        // The statistics are cleared after folding so that a later call does not add the same
        // run's counts again.
        MonoSingleton<PlaythroughStatsManager>.Instance.ResetAllStatistics();
    }

    public void FinishMission(int index)
    {
        var mission = inProgressList[index];

        missionHandler.TransferDoneMissionFromInProgress(mission);

        shopFunds.AddFunds(mission.GetReward());

        DisplayStatus();
    }
}
