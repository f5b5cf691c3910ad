/*
 * Applies one blackboard flag to player movement, attack and skill alike, so all three turn on or
 * off together, then ends successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class EnablePlayerControls : ActionTask
{
    public BBParameter<bool> enableControls;

	protected override void OnExecute()
	{
        MonoSingleton<GameManager>.Instance.EnablePlayerMovement(enableControls.value);
        MonoSingleton<GameManager>.Instance.EnablePlayerAttack(enableControls.value);
        MonoSingleton<GameManager>.Instance.EnablePlayerSkill(enableControls.value);
        EndAction(true);
	}
}
