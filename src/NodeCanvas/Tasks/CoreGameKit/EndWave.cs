/*
 * A NodeCanvas action that ends the wave through the static LevelSettings call and succeeds at
 * once.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.CoreGameKit {

	[Category("CoreGameKit")]
	[Icon("CGT", true)]
	public class EndWave : ActionTask {
		
		protected override void OnExecute(){
			LevelSettings.EndWave();
			EndAction(true);
		}
	}
}
