/*
 * Action task that starts timed invincibility on the agent's Killable. It ends immediately unless
 * waitActionFinish is set, in which case it ends once the agent is no longer invincible.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DarkTonic.CoreGameKit;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("CoreGameKit")]
	[Icon ("CGT")]
	public class TemporaryInvincibility : ActionTask<Killable>
	{
		public bool waitActionFinish;
		public BBParameter<float> time = 1;

		protected override string info {
			get {
				return string.Format ("Invincible for {0} sec.", time);
			}
		}

		protected override void OnExecute ()
		{
			agent.TemporaryInvincibility (time.value);
			if (!waitActionFinish) {
				EndAction ();
			}
		}

		/// <summary>
		/// This method runs while the action is active, which happens only when waitActionFinish
		/// kept the action from ending.
		/// </summary>
		protected override void OnUpdate ()
		{
			if (!agent.isInvincible) {
				EndAction ();
			}
		}
	}
}
