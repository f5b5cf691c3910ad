/*
 * Invokes the claim callback stored in the blackboard, such as the one CheckRewardEvent sets, then
 * ends the action as successful.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine.Events;

namespace GarleLin {

	[Category ("GarleLin")]
	public class ClaimRewardTask : ActionTask {
		public BBParameter<UnityAction> claimAction;

		protected override void OnExecute ()
		{
			claimAction.value.Invoke();
			EndAction (true);
		}
	}
}
