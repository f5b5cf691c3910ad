/*
 * Tutorial action that prints a debug line, calls ReduceCount on the given CountChecker and ends
 * successfully.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

[Category("Tutorial")]
public class ReduceCount_Task : ActionTask {

	public BBParameter<CountChecker> countChecker;

	protected override void OnExecute(){
		UnityEngine.Debug.Log("Reduce Count Executed? ");

		countChecker.value.ReduceCount();
		EndAction(true); //end the action
	}
}
