/*
 * Adds an inspector button that unlocks and marks as completed, in the saved profile, the first
 * levelIndex levels of the named group.
 */
using MadLevelManager;
using System.Collections.Generic;
using UnityEngine;

public class MadLevelProfileDemo : MonoBehaviour {

    [SerializeField]
    string groupName;
    [SerializeField]
    string levelName;
    [SerializeField]
    int levelIndex;

    [EasyEditor.Inspector]
    public void SetCompletedUpTo()
    {
        var lvlGroup = MadLevelConfiguration.GetActive().FindGroupByName(groupName);
        List<MadLevelConfiguration.Level> levels = lvlGroup.GetLevels();

        // The upper bound is exclusive. With levelIndex 3, levels 0, 1 and 2 change, and level 3
        // keeps its saved state.
        for (int i = 0; i < levelIndex; i++)
        {
            MadLevelProfile.SetLocked(levels[i].name, false);
            MadLevelProfile.SetCompleted(levels[i].name, true);
        }
    }
}
