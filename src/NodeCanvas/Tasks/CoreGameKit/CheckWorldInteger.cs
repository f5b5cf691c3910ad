/*
 * Condition task that looks up a world variable by the name in the blackboard parameter and
 * compares its current integer value with a target value using the selected comparison, with no
 * threshold, unlike the float check.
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
	public class CheckWorldInteger : ConditionTask
	{
		public BBParameter<string> variableName;
		public CompareMethod operation;
		public BBParameter<int> value;
		
		protected override string info
		{
			get {return string.Format ("WorldInteger {0}{1}{2}", variableName, OperationTools.GetCompareString(operation) , value);}
		}
		
		protected override bool OnCheck()
		{
			// The lookup runs on every check, so the result reflects the variable's value at that
			// moment.
			int currentValue = WorldVariableTracker.GetWorldVariable (variableName.value).CurrentIntValue;
			return OperationTools.Compare (currentValue, value.value, operation);
		}
	}
}
