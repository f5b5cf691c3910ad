/*
 * Passes the blackboard flag to the bound component's SetBoolAndroidBack, then succeeds; the
 * component must be assigned.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

public class SetAndroidBack : ActionTask
{

    public BBParameter<bool> enabled;
    public BBParameter<EnableDisableAndroidBack> androidBackSetter; 

	protected override void OnExecute()
	{
        androidBackSetter.value.SetBoolAndroidBack(enabled.value);
		EndAction(true);
	}
}
