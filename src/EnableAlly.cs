/*
 * Passes the blackboard flag to the game manager's ally switch, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class EnableAlly : ActionTask
{
    public BBParameter<bool> isAllyActive;

	protected override void OnExecute()
	{
        MonoSingleton<GameManager>.Instance.EnableAlly(isAllyActive.value);
		EndAction(true);
	}
}
