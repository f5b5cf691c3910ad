/*
 * Shows the progression arrow, then unblocks the current sector's exit and disables its spawn
 * points, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class FinishWave : ActionTask
{
    public BBParameter<int> currentSector;

	protected override void OnExecute()
	{
        MonoSingleton<UIController>.Instance.ShowProgressionArrow(true);
        // The sector number is reduced modulo 3, so sector 4 maps to slot 1.
        MonoSingleton<SectorController>.Instance.BlockSectorExit(currentSector.value%3, false);
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled(currentSector.value%3, false);
		EndAction(true);
	}
}
