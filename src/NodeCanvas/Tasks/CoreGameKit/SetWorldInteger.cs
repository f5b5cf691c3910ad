/*
 * Action task that reads a named integer world variable, applies an arithmetic operation with the
 * blackboard value to it, and writes the result back through a modifier tied to the agent's
 * transform. It then succeeds in the same execution.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;

using DarkTonic.CoreGameKit;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("CoreGameKit")]
	[Icon ("CGT")]
	public class SetWorldInteger : ActionTask
	{
		public BBParameter<string> variableName;
		public OperationMethod operation;
		public BBParameter<int> value;
		
		protected override string info
		{
			get {return string.Format("WorldInteger {0}{1}{2}", variableName.ToString (), OperationTools.GetOperationString(operation) , value);}
		}
		
		protected override void OnExecute()
		{
			int currentValue = WorldVariableTracker.GetWorldVariable (variableName.value).CurrentIntValue;

			var trans = agent.transform;

			var modifier = new WorldVariableModifier (variableName.value, WorldVariableTracker.VariableType.Int);

			// The new value is computed here and not by the modifier: Set mode makes the modifier
			// store the operated result directly, so the operation is applied only once.
			modifier._modValueIntAmt.curModMode = KillerVariable.ModMode.Set;
			modifier._modValueIntAmt.Value = OperationTools.Operate (currentValue, value.value, operation);
			WorldVariableTracker.ModifyPlayerStat (modifier, trans);

			EndAction (true);
		}
	}
}
