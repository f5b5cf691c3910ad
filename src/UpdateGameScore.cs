/*
 * Asks the UI controller to refresh the results text, then succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class UpdateGameScore : ActionTask
{
	protected override void OnExecute()
	{
        MonoSingleton<UIController>.Instance.UpdateResultsText();
		EndAction(true);
	}
}
