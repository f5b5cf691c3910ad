/*
 * Action holding an enemy kill count parameter, with a count handler whose body is empty.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class TutorialEvent_Condition : ActionTask {

	public BBParameter<int> enemyKills;

	public void OnCustomEvent(int count){
		
	}
}
