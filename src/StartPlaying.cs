/*
 * Blocks the current sector's slot, taking the sector number modulo 3, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class StartPlaying : ActionTask
{

    public BBParameter<int> currentSector;

	protected override void OnExecute()
	{
        MonoSingleton<SectorController>.Instance.BlockSector(currentSector.value%3, true);
		EndAction(true);
	}
}
