/*
 * Spawns the player and then the ally through the game manager, then succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class SpawnPlayer : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<GameManager>.Instance.SpawnPlayer();
        MonoSingleton<GameManager>.Instance.SpawnAlly();
        EndAction(true);
	}
}
