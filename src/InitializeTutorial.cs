/*
 * Resets the GameManager's enemy kill count and coins earned count, then ends successfully.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;


[Category("Tutorial")]
public class InitializeTutorial : ActionTask {
	
	protected override void OnExecute(){
		GameManager.Instance.ResetEnemyKillCount();
		GameManager.Instance.ResetCoinsEarnedCount();

		EndAction(true); //end the action
	}
}
