/*
 * A NodeCanvas action that combines the agent's current hit points with a blackboard integer using
 * the chosen operation and writes the result back as its hit points.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class SetHitPoints : ActionTask<Killable>{

		public ParadoxNotion.OperationMethod operation;
		public BBParameter<int> value;


		protected override string info{
			get {return string.Format("HitPoints {0}{1}", OperationTools.GetOperationString(operation), value);}
		}

		protected override void OnExecute(){
			// For example, 10 hit points with a value of 3 and a subtract operation leave 7.
			agent.currentHitPoints = OperationTools.Operate(agent.currentHitPoints, value.value, operation);
			EndAction(true);
		}
	}
}
