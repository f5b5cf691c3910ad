/*
 * Asset holding a list of missions that can be replaced, read live or copied shallowly.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MissionList", menuName = "Data/MissionList", order = 1)]
public class MissionList : ScriptableObject{
    [SerializeField]
    private List<Mission> mission;

    public void SetMissionList(List<Mission> mission){
        // Stores the caller's list itself, so later changes to that list show here.
        this.mission = mission;
    }

    public List<Mission> GetMissionList(){
        return mission;
    }

    public List<Mission> CopyMissionList(){
        return new List<Mission>(mission);
    }
}
