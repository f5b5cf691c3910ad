/*
 * Action task that applies the blackboard damage amount to the agent's Killable component and ends
 * successfully in the same execution.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

using DarkTonic.CoreGameKit;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("CoreGameKit")]
	[Icon ("CGT")]
	public class TakeDamage : ActionTask<Killable>
	{
		public BBParameter<int> damage = 1;

		protected override string info {
			get {
				return string.Format ("Take {0} Damage", damage);
			}
		}

		protected override void OnExecute ()
		{
			agent.TakeDamage (damage.value);
			EndAction (true);
		}
	}
}
