/*
 * Passes when the current sector's remainder after dividing by sectorMultiple equals targetValue;
 * sector 7 with multiple 3 and target 1 passes.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;


public class GameConditionSector : ConditionTask {

	public BBParameter<int> currentSector;
	public BBParameter<int> sectorMultiple;
	public BBParameter<int> targetValue;

	protected override bool OnCheck(){
		// A multiple of zero throws DivideByZeroException.
		return currentSector.value % sectorMultiple.value == targetValue.value;
	}
}
