using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts the run's statistics by mission objective, for the missions to bank.
/// </summary>
public class PlaythroughStatsManager : MonoSingleton<PlaythroughStatsManager> {
    private readonly Dictionary<String1, int> statistics = new Dictionary<String1, int>();

    public void ResetAllStatistics() {
        statistics.Clear();
    }
}
