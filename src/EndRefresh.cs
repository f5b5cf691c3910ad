/*
 * Asks the UI controller to show the transition clouds, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class EndRefresh : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<UIController>.Instance.ShowTransitionClouds(true);

        EndAction(true);
	}
}
