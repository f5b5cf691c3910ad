/*
 * Resets all three sector slots: it first disables the spawn points of slots 0, 1 and 2, then
 * lifts the block on each, and succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class RefreshSector : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled(0, false);
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled(1, false);
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled(2, false);

        // The three fixed slots match the modulo 3 mapping used by the other sector tasks.
        MonoSingleton<SectorController>.Instance.BlockSector(0,false);
        MonoSingleton<SectorController>.Instance.BlockSector(1, false);
        MonoSingleton<SectorController>.Instance.BlockSector(2, false);

		EndAction(true);
	}
}
