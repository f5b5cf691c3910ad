using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts the run's statistics by mission objective, for the missions to bank. The counts come from what the
/// run already reports to GameManager; each objective asset below stands for one of its counters.
/// </summary>
public class PlaythroughStatsManager : MonoSingleton<PlaythroughStatsManager> {
    [SerializeField] private String1 enemiesKilledObjective;
    [SerializeField] private String1 coinsEarnedObjective;
    [SerializeField] private String1 sandrinoWeakenedObjective;

    private readonly Dictionary<String1, int> statistics = new Dictionary<String1, int>();
    // GameManager's counters as last read, so that only what they gained since is counted.
    private readonly Dictionary<String1, int> lastCounts = new Dictionary<String1, int>();

    private void Update() {
        CountRunStatistics();
    }

    public int GetStatistic(String1 objective) {
        CountRunStatistics();
        int value;
        statistics.TryGetValue(objective, out value);
        return value;
    }

    public void ResetAllStatistics() {
        CountRunStatistics();
        statistics.Clear();
    }

    private void CountRunStatistics() {
        var game = MonoSingleton<GameManager>.Instance;
        // Outside the gameplay scene the counts kept so far stand.
        if (game == null) {
            return;
        }
        Count(enemiesKilledObjective, game.GetEnemyKillCount());
        Count(coinsEarnedObjective, game.GetCoinsEarned());
        Count(sandrinoWeakenedObjective, game.GetSandrinoWeakened());
    }

    private void Count(String1 objective, int count) {
        if (objective == null) {
            return;
        }
        int last, value;
        lastCounts.TryGetValue(objective, out last);
        lastCounts[objective] = count;
        statistics.TryGetValue(objective, out value);
        // A counter lower than last read was reset by a new run, so all of it is new.
        statistics[objective] = value + (count >= last ? count - last : count);
    }
}
