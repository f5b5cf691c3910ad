/*
 * Action task that makes the agent's wave-synced prefab spawner spawn items one at a time and then
 * succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

using DarkTonic.CoreGameKit;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("CoreGameKit")]
	[Icon ("CGT")]
	public class SpawnItem : ActionTask<WaveSyncroPrefabSpawner>
	{
		public BBParameter<int> spawnCount = 1;

		protected override string info {
			get {
				return string.Format ("Spawn {0} Items", spawnCount.ToString());
			}
		}

		protected override void OnExecute ()
		{
			// This loop calls SpawnOneItem spawnCount times, so a count of zero or less spawns
			// nothing, yet the action still succeeds.
			for (int q = 0; q < spawnCount.value; q++) 
			{
				agent.SpawnOneItem ();
			}
			EndAction (true);
		}
	}
}
