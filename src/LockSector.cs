using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class LockSector : ActionTask
{
    public BBParameter<int> currentSector;
    public BBParameter<int> sectorOffset;

	protected override void OnExecute()
	{
        // Offset reaches a neighbour with wrap-around; sector 2 plus offset 1 locks sector 0, and
        // sector 0 plus offset -1 locks sector 2.
        MonoSingleton<SectorController>.Instance.BlockSector(((currentSector.value + sectorOffset.value)%3 + 3)%3, true);
		EndAction(true);
	}
}
