/*
 * PlayMaker action that starts an asynchronous load of MadLevel.currentLevelName through the
 * MadSceneLoader on the given GameObject.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;
    using UnityEngine;

    [ActionCategory("GarleLin")]
    public class MadLoadCurrentLevel : FsmStateAction
    {
        [CheckForComponent(typeof(MadSceneLoader))]
        [RequiredField]
        public FsmGameObject sceneLoader;

        public override void OnEnter()
        {
            // The GameObject must carry a MadSceneLoader; the CheckForComponent attribute states
            // that requirement in the editor.
            MadSceneLoader loader = this.sceneLoader.Value.GetComponent<MadSceneLoader>();
            loader.LoadAsync(MadLevel.currentLevelName);
        }
    }
}
