/*
 * A NodeCanvas action that despawns its Killable agent, marking the event as coming from another
 * scenario, then ends with success.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class DespawnKillable : ActionTask<Killable>{
		
		protected override void OnExecute(){
			agent.Despawn(TriggeredSpawner.EventType.FromAnotherScenario);
			EndAction(true);
		}
	}
}
