/*
 * Action task that unpauses the wave through the static LevelSettings call and finishes
 * successfully at once.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

using DarkTonic.CoreGameKit;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("CoreGameKit")]
	[Icon ("CGT")]
	public class UnpauseWave : ActionTask
	{
		protected override void OnExecute ()
		{
			LevelSettings.UnpauseWave ();
			EndAction (true);
		}
	}
}
