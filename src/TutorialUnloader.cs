/*
 * Action with no work of its own; executing it only ends successfully.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class TutorialUnloader : ActionTask {
	
	protected override void OnExecute(){

		EndAction(true); //end the action
	}
}
