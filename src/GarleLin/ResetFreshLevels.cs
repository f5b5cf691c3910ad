/*
 * PlayMaker action that overwrites both fresh-level profile keys with empty strings, so they no
 * longer name the previously fresh levels when icons next pick a state.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;
    
    [ActionCategory("GarleLin")]
    public class ResetFreshLevels : FsmStateAction {
        public override void OnEnter ()
        {
            MadLevelProfile.SetProfileString(MadLayout.FreshUnlockedLevelProperty, string.Empty);
            MadLevelProfile.SetProfileString(MadLayout.FreshCompletedLevelProperty, string.Empty);

            this.Finish();
        }
    }
}
