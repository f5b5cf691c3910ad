/*
 * A NodeCanvas action that restarts the current wave through LevelSettings and succeeds at once.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class RestartCurrentWave : ActionTask {
		
		protected override void OnExecute(){
			LevelSettings.RestartCurrentWave();
			EndAction(true);
		}
	}
}
