/*
 * Hides both the transition clouds and the progression arrow through the UI controller, then ends
 * successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class StartRefresh : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<UIController>.Instance.ShowTransitionClouds(false);
        MonoSingleton<UIController>.Instance.ShowProgressionArrow(false);
        EndAction(true);
	}
}
