using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class LoadWave : ActionTask
{
	protected override void OnExecute()
	{
        // Only picks the difficulty; CreateWave later chooses and spawns a wave set.
        MonoSingleton<SpawnManager>.Instance.ChooseDifficulty();
		EndAction(true);
	}
}
