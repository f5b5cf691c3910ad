/*
 * Tutorial action that carries an EnemyStaticStats parameter; executing it only ends successfully.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

[Category("Tutorial")]
public class TutorialListeners : ActionTask {

	public BBParameter<EnemyStaticStats> enemyStaticStats;

	protected override void OnExecute(){

		EndAction(true); //end the action
	}
}
