/*
 * Moves the player and then the ally back to their reset positions, then succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class ResetPosition : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<GameManager>.Instance.ResetPlayerPosition();
        MonoSingleton<GameManager>.Instance.ResetAllyPosition();
		EndAction(true);
	}
}
