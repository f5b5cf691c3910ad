/*
 * Prepares a new run: clears the game-over flag, zeroes the kill and coin counts, calls
 * ResetSandrinoWeakened, links and loads attack stats, and clears the playthrough statistics.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DarkTonic.CoreGameKit;

public class InitializeGame : ActionTask
{
	protected override void OnExecute()
	{
        LevelSettings.IsGameOver = false;

        MonoSingleton<GameManager>.Instance.ResetEnemyKillCount();
        MonoSingleton<GameManager>.Instance.ResetCoinsEarnedCount();
        MonoSingleton<GameManager>.Instance.ResetSandrinoWeakened();

        MonoSingleton<StatsManager>.Instance.LinkStatsData();
        MonoSingleton<StatsManager>.Instance.LoadAttackStats();

        MonoSingleton<PlaythroughStatsManager>.Instance.ResetAllStatistics();

        // The icon choice follows the game manager's IsPlayingAsTristan flag.
        MonoSingleton<UIController>.Instance.SetPlayerIcon(MonoSingleton<GameManager>.Instance.IsPlayingAsTristan);
        EndAction(true);
	}
}
