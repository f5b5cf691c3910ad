/*
 * Tutorial action that calls CharacterDialogue on IntroDialogue with count and the Tristan and
 * Malia flags, then ends successfully. Count defaults to 1 and both flags default to true.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks
{
	[Category("Tutorial")]
	public class TutorialSequence : ActionTask {

		public BBParameter<IntroDialogue> introDialogue;
		public BBParameter<int> count = 1;
		public BBParameter<bool> isActiveTristan = true;
		public BBParameter<bool> isActiveMalia = true;

		protected override void OnExecute(){

			introDialogue.value.CharacterDialogue(count.value, isActiveTristan.value, isActiveMalia.value);
			EndAction(true); //end the action
		}
	}

}
