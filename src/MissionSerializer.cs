/*
 * Saves the progress of the missions in each configured mission list to PlayerPrefs as JSON, one
 * string per list keyed by the list's name. On start it caches the master mission list and then
 * restores saved lists; it saves whenever the app pauses or quits. Each mission is stored as its
 * position in the master list plus its progress, so loading rebuilds a list by looking missions up
 * by position and restoring their progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using ParadoxNotion.Serialization;

public class MissionSerializer : MonoSingleton<MissionSerializer> {
    [System.Serializable]
    private struct MissionData {
        public int index;
        public int progress;
    
        public MissionData(int index, int progress) {
            this.index = index;
            this.progress = progress;
        }
    }
    
    [SerializeField] MissionList allMissions;
    [SerializeField] MissionList[] missionLists;

    [SerializeField] bool showDebug;

    List<Mission> allMissionList;
    
    void Start() {
        // The master list must be cached before Load runs, because loading resolves saved indices
        // against it.
        allMissionList = allMissions.GetMissionList();
        Load();
    }

	void OnApplicationPause(bool isPaused) {
		if(isPaused) { Save(); }
	}

    void OnApplicationQuit() {
		Save();
    }
    
	void Save() {
        string key;
        foreach (var missionList in missionLists) {
            key = string.Format("serialization_missionList_{0}", missionList.name);
            PlayerPrefs.SetString(key, SerializeMissions(missionList.GetMissionList()));
        }
    }
    
    void Load() {
        string key;
        string serializedMissions;

        foreach (var missionList in missionLists) {
            key = string.Format("serialization_missionList_{0}", missionList.name);
            serializedMissions = PlayerPrefs.GetString(key, string.Empty);
            // With no saved string, the list keeps whatever missions it already held.
            if (serializedMissions == string.Empty) { continue; }
            DeserializeMissions(missionList.GetMissionList(), serializedMissions);
        }
    }

    string SerializeMissions(List<Mission> missionList) {
        var missionsData = new List<MissionData>();
        foreach(var mission in missionList) {
            missionsData.Add(new MissionData(allMissionList.IndexOf(mission), mission.GetProgress()));
            if (showDebug) { PrintMission(mission, "[save]"); }
        }
        return JSONSerializer.Serialize(typeof(List<MissionData>), missionsData);
    }

    void DeserializeMissions(List<Mission> missionList, string serializedMissions) {
        // Clearing first means the saved order and contents fully replace the list.
        missionList.Clear();
        var missionsData = JSONSerializer.Deserialize<List<MissionData>>(serializedMissions);
        Mission mission;
        foreach (var missionData in missionsData) {
            mission = allMissionList[missionData.index];
            // Progress is reset before it is added, so the saved value becomes the mission's
            // absolute progress rather than adding to its current progress.
            mission.ResetProgress();
            mission.AddProgress(missionData.progress);
            missionList.Add(mission);
            if (showDebug) { PrintMission(mission, "[load]"); }
        }
    }
    
    void PrintMission(Mission mission, string prefix) { Debug.LogFormat("{0} mission: ({1}) [{2}/{3}]", prefix, mission.name, mission.GetProgress(), mission.GetGoal()); }
}
