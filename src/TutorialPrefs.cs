/*
 * Stores a fixed string under a fixed PlayerPrefs key to mark the tutorial as done, then ends
 * successfully.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class TutorialPrefs : ActionTask {
	
	protected override void OnExecute(){
		PlayerPrefs.SetString("TUTORIAL_DONE", "TUTORIAL_DONE");
		EndAction(true); //end the action
	}
}
