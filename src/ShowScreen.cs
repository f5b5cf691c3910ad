/*
 * Shows a DoozyUI element by name and category, both read from the blackboard, then ends
 * successfully.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DoozyUI;

public class ShowScreen : ActionTask
{
    public BBParameter<string> uiElementName;
    public BBParameter<string> uiCategory;

	protected override void OnExecute()
	{
        UIManager.ShowUiElement(uiElementName.value, uiCategory.value);
        EndAction(true);
	}
}
