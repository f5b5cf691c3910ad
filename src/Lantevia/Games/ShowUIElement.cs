/*
 * Shows a DoozyUI element by name, with or without a category, honouring the instant flag, then
 * ends the task.
 */
using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;
namespace Lantevia.Games
{
	[Category("DoozyUI")]
	public class ShowUIElement : ActionTask
    {


		public BBParameter<string> elementName;
		public BBParameter<string> categoryName;
		public BBParameter<bool> instantAction;

		protected override string info {
			get {return "Show UI Element " + elementName + "";}
		}

		protected override void OnExecute(){
			// The test is on the parameter object, not its value, so any assigned parameter takes
			// the three-argument overload even if its value is empty.
			if(categoryName == null)
				DoozyUI.UIManager.ShowUiElement (elementName.value, instantAction.value);
			else
				DoozyUI.UIManager.ShowUiElement (elementName.value, categoryName.value, instantAction.value);
			EndAction ();
		}
	}
}
