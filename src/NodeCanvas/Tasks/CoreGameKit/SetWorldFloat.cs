/*
 * A NodeCanvas action that combines a named world float with a blackboard float using the chosen
 * operation, then passes the result to the tracker as a Set modifier.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class SetWorldFloat : ActionTask{

        public BBParameter<string> variableName;

        public ParadoxNotion.OperationMethod operation;
		public BBParameter<float> value;


		protected override string info{
			get {return string.Format("WorldFloat {0}{1}{2}", variableName.ToString(), OperationTools.GetOperationString(operation), value);}
		}

		protected override void OnExecute(){
			// The current value is read first because the operation needs it; for example, 5 with
			// add and 2 gives 7.
			float oldVal = WorldVariableTracker.GetWorldVariable(variableName.value).CurrentFloatValue;                

			var xform = agent.transform;
            var newValue = OperationTools.Operate(oldVal, value.value, operation);

			var mod = new WorldVariableModifier(variableName.value, WorldVariableTracker.VariableType.Float);
			// Set mode writes newValue as it is, because the operation has already been applied
			// here.
			mod._modValueFloatAmt.curModMode = KillerVariable.ModMode.Set;
			mod._modValueFloatAmt.Value = newValue;

			WorldVariableTracker.ModifyPlayerStat( mod, xform );
            
			EndAction(true);
		}
	}
}
