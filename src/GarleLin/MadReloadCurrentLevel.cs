/*
 * PlayMaker action that starts an asynchronous reload of the current level by name and finishes at
 * once.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;

    [ActionCategory("GarleLin")]
    public class MadReloadCurrentLevel : FsmStateAction
    {
        public override void OnEnter()
        {
            MadLevel.LoadLevelByNameAsync(MadLevel.currentLevelName);

            this.Finish();
        }
    }
}
