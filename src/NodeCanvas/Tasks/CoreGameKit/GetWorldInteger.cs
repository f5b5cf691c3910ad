/*
 * A NodeCanvas action that looks up a world variable by name, stores its current integer value in
 * a blackboard integer, and succeeds immediately.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class GetWorldInteger : ActionTask<Killable>{

        /// <summary>
        /// Name of the world variable to read; it can itself be bound to a blackboard value.
        /// </summary>
        public BBParameter<string> variableName;

		
		[BlackboardOnly]
		public BBParameter<int> saveAs;

		protected override string info{
			get {return string.Format("{0} = World Var {1}", saveAs.ToString(), variableName.ToString() );}
		}

		protected override void OnExecute(){
			// The lookup result is used directly, so the name has to match a tracked world
			// variable.
			saveAs.value = WorldVariableTracker.GetWorldVariable(variableName.value).CurrentIntValue;
			EndAction(true);
		}
	}
}
