/*
 * Asset holding three lists of mini-boss stats, picked by exact type name.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniBossList : ScriptableObject
{
    public List<MiniBossStats> miniBossWeak;
    public List<MiniBossStats> miniBossQuick;
    public List<MiniBossStats> miniBossBuff;

    /// <summary>
    /// Matching is exact and case-sensitive; any other string, including null, returns null.
    /// </summary>
    public List<MiniBossStats> GetMiniBossType(string type) {
        switch (type)
        {
            case "MiniBossWeak": return miniBossWeak;
            case "MiniBossQuick": return miniBossQuick;
            case "MiniBossBuff": return miniBossBuff;
            default:return null;
        }
    }
}
