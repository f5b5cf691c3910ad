/*
 * PlayMaker action that loads, asynchronously, the level stored in recentLevelSelected, which
 * MadIcon and LevelIconLoader set when an icon is used. It goes through the MadSceneLoader on the
 * given GameObject.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;
    using UnityEngine;

    [ActionCategory("GarleLin")]
    public class MadLoadCurrentSelectedLevel : FsmStateAction
    {
        [CheckForComponent(typeof(MadSceneLoader))]
        [RequiredField]
        public FsmGameObject sceneLoader;

        public override void OnEnter()
        {
            MadSceneLoader loader = this.sceneLoader.Value.GetComponent<MadSceneLoader>();
            loader.LoadAsync(MadLevelProfile.recentLevelSelected);
        }
    }
}
