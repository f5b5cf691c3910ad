using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class CreateWave : ActionTask
{
    public BBParameter<int> currentSector;

	protected override void OnExecute()
	{
        // Spawn points of the sector after the current one, wrapping over three sectors: current 2
        // enables sector 0.
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled((currentSector.value+1)%3, true);

        MonoSingleton<UIController>.Instance.ShowProgressionArrow(false);

        MonoSingleton<SpawnManager>.Instance.ChooseRandomWaveSet();

        if (!MonoSingleton<SpawnManager>.Instance.SpawnWave()) { //if no enemies are added to an empty wave then this is its end
            SendEvent("next_difficulty");
        }
		EndAction(true);
	}
}
