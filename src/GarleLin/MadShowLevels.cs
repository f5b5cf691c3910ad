/*
 * PlayMaker action that calls Show on the current layout and finishes at once; with MadMapLayout,
 * that shows every spawned group.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;
    
    public class MadShowLevels : FsmStateAction
    {
        public override void OnEnter()
        {
            MadLayout.currentLayout.Show();

            this.Finish();
        }
    }
}
