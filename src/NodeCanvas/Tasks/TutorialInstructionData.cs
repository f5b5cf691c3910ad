/*
 * Tutorial action that sends the instruction text to the TutorialSetter, then toggles its continue
 * text, three pointers and continue button in one call, and ends successfully.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks
{
	[Category("Tutorial")]
	public class TutorialInstructionData : ActionTask {

		public BBParameter<TutorialSetter> tutorialSetter;
		public BBParameter<string> data;
		public BBParameter<bool> enableContinueText;
		public BBParameter<bool> enableContinueBtn;
		public BBParameter<bool> enablePointer1;
		public BBParameter<bool> enablePointer2;
		public BBParameter<bool> enablePointer3;

		protected override void OnExecute(){
			tutorialSetter.value.SetTutorialData(data.value);
			// The argument order differs from the field order: the continue-button flag goes last,
			// after the three pointers.
			tutorialSetter.value.EnableDisableTutorialObj(enableContinueText.value, enablePointer1.value, enablePointer2.value, enablePointer3.value, enableContinueBtn.value);
			EndAction(true); //end the action
		}
	}
}
