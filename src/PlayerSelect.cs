/*
 * Asset returning one of two player stat assets by exact, case-sensitive name, or null for any
 * other name.
 */
using UnityEngine;

public class PlayerSelect : ScriptableObject
{
    public PlayerStatistics tristan, malia;

    public PlayerStatistics SelectPlayer(string playerName){
        switch(playerName){
            case "Tristan": return tristan;
            case "Malia": return malia;
            default: return null;
        }
    }
}
