/*
 * Asset choosing mini-bosses by enum: each MiniBossStatsType value names a category and a position
 * in that category's list in the referenced MiniBossList. Both the whole-list and the by-index
 * accessors resolve values through the private enum overload, so they always agree.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniBossVariants : ScriptableObject
{
    [SerializeField]
    private MiniBossList miniBossList;
    public List<MiniBossStatsType> miniBossTypes;

    public enum MiniBossStatsType{
       Weak1, Weak2, Weak3, Quick1, Quick2, Quick3, Buff1, Buff2, Buff3
    }

    /// <summary>
    /// Builds a new list in miniBossTypes order, duplicates kept; e.g. [Quick2, Weak1] gives the
    /// quick list's item 1, then the weak list's item 0.
    /// </summary>
    public List<MiniBossStats> GetMiniBossList(){

        List<MiniBossStats> miniBossStats = new List<MiniBossStats>();

        foreach(MiniBossStatsType miniBossStatsType in miniBossTypes){
            miniBossStats.Add(GetMiniBossStats(miniBossStatsType));
        }

        return miniBossStats;
    }

    /// <summary>
    /// Matches the length of the list GetMiniBossList returns.
    /// </summary>
    public int GetMiniBossListCount(){
        return miniBossTypes.Count;
    }

    public MiniBossStats GetMiniBossStats(int idx){
        // idx indexes miniBossTypes, not the category lists; an out-of-range idx throws.
        return GetMiniBossStats(miniBossTypes[idx]);
    }

    private MiniBossStats GetMiniBossStats(MiniBossStatsType miniBossType){
        // Each category list needs at least three entries for its third variant; a shorter list
        // throws when that variant is asked for.
        switch (miniBossType)
        {
            case MiniBossStatsType.Weak1: return miniBossList.miniBossWeak[0];
            case MiniBossStatsType.Weak2: return miniBossList.miniBossWeak[1];
            case MiniBossStatsType.Weak3: return miniBossList.miniBossWeak[2];
            case MiniBossStatsType.Quick1: return miniBossList.miniBossQuick[0];
            case MiniBossStatsType.Quick2: return miniBossList.miniBossQuick[1];
            case MiniBossStatsType.Quick3: return miniBossList.miniBossQuick[2];
            case MiniBossStatsType.Buff1: return miniBossList.miniBossBuff[0];
            case MiniBossStatsType.Buff2: return miniBossList.miniBossBuff[1];
            case MiniBossStatsType.Buff3: return miniBossList.miniBossBuff[2];
            default: return null;
        }
    }
}
