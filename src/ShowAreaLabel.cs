/*
 * Shows the area number, one per three sectors and counted from 1: sectors 0 to 2 show 1.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class ShowAreaLabel : ActionTask
{
    public BBParameter<int> currentSector;

	protected override void OnExecute()
	{
        MonoSingleton<UIController>.Instance.ShowAreaProgressText((currentSector.value/3)+1);
		EndAction(true);
	}
}
