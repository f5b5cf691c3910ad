 /*
  * Asset for one mission: a type, coin reward and goal, plus a running progress count capped at
  * the goal.
  */
 using UnityEngine;
 [CreateAssetMenu(fileName = "Mission", menuName = "Data/Mission", order = 1)]
public class Mission : ScriptableObject{
    [SerializeField]
    private MissionType missionType; // kills, damage, survival

    [SerializeField]
    private int coinReward;

    [SerializeField]
    private int goal;

    /// <summary>
    /// Not serialized, so progress is not saved with the asset and starts at 0.
    /// </summary>
    private int progress;

    public MissionType _MissionType { get => missionType; set => missionType = value; }

    public void AddProgress(int value){
        progress += value;
        // Caps at the goal: goal 10 and progress 8, adding 5 gives 10.
        if(progress > goal){
            progress = goal;
        }
    }

    public void ResetProgress(){
        progress = 0;
    }

    public int GetProgress(){
        return progress;
    }

    public int GetGoal(){
        return goal;
    }

    public int GetReward(){
        return coinReward;
    }
}
