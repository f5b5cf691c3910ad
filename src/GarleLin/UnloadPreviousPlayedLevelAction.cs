/*
 * Tells the assigned MadSceneLoader to unload the previously played level, then finishes in the
 * same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class UnloadPreviousPlayedLevelAction : FsmStateAction
	{
		[RequiredField]
        [CheckForComponent(typeof(MadSceneLoader))]
		public FsmGameObject sceneLoader;

		public override void OnEnter()
		{
			sceneLoader.Value.GetComponent<MadSceneLoader>().UnloadPrevious();
			Finish();
		}
    }
}
