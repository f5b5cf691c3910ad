/*
 * A NodeCanvas action that destroys its Killable agent under the scenario name held in a
 * blackboard parameter, then succeeds.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class DestroyKillable : ActionTask<Killable> {

		/// <summary>
		/// Used as the scenario name unless the parameter is changed or bound.
		/// </summary>
		public BBParameter<string> scenarioName = "Destroyed";

		protected override void OnExecute(){
			agent.DestroyKillable(scenarioName.value, false);
			EndAction(true);
		}
	}
}
