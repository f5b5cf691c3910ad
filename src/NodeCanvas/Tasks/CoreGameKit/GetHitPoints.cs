/*
 * A NodeCanvas action that copies its Killable agent's current hit points into a blackboard
 * integer and succeeds in the same step.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class GetHitPoints : ActionTask<Killable>{

		/// <summary>
		/// Has to be bound to a blackboard variable, because that variable receives the result.
		/// </summary>
		[BlackboardOnly]
		public BBParameter<int> saveAs;

		protected override string info{
			get {return string.Format("{0} = HitPoints", saveAs.ToString() );}
		}

		protected override void OnExecute(){
			saveAs.value = agent.currentHitPoints;
			EndAction(true);
		}
	}
}
