/*
 * Unloads the scene named by sceneName through SceneManager, then finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.SceneManagement;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class UnloadSceneAction : FsmStateAction
	{
		public FsmString sceneName;

		public override void OnEnter()
		{
			SceneManager.UnloadScene(sceneName.Value);
			Finish();
		}
    }
}
