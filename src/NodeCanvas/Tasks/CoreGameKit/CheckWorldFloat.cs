/*
 * Condition task that looks up a world variable by the name in the blackboard parameter and
 * compares its current float value with a target value, using the selected comparison and a
 * difference threshold.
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
	public class CheckWorldFloat : ConditionTask
	{
		public BBParameter<string> variableName;
		public CompareMethod operation;
		public BBParameter<float> value;

		/// <summary>
		/// This value goes to OperationTools.Compare as the difference threshold, and the inspector
		/// slider limits it to 0 through 0.1.
		/// </summary>
		[SliderField(0,0.1f)]
		public float differenceThreshold = 0.05f;

		protected override string info
		{
			get {return string.Format ("WorldFloat {0}{1}{2}", variableName, OperationTools.GetCompareString(operation) , value);}
		}

		protected override bool OnCheck()
		{
			float currentValue = WorldVariableTracker.GetWorldVariable (variableName.value).CurrentFloatValue;
			return OperationTools.Compare (currentValue, value.value, operation, differenceThreshold);
		}
	}
}
