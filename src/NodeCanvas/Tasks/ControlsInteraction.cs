/*
 * Tutorial action that passes the skill, attack, joystick and background flags, in that order, to
 * ButtonSetter on the ControlsEnableDisable, then ends successfully.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks
{
	[Category("Tutorial")]
	public class ControlsInteraction : ActionTask {

		public BBParameter<ControlsEnableDisable> controlEnableDisable;
		public BBParameter<bool> isSkill;
		public BBParameter<bool> isAttack;
		public BBParameter<bool> isJoystick;
		public BBParameter<bool> isActiveBG;
		protected override void OnExecute(){
			controlEnableDisable.value.ButtonSetter(isSkill.value, isAttack.value, isJoystick.value, isActiveBG.value);
			EndAction(true); //end the action
		}
	}

}
