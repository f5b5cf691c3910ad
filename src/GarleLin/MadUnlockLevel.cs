/*
 * PlayMaker action that clears the lock flag of the named level and finishes. It can also record
 * that level as the fresh-unlocked one.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;

    [ActionCategory("GarleLin")]
    public class MadUnlockLevel : FsmStateAction
    {
        public FsmString levelName;
        public FsmBool isSetAsFresh;

        public override void OnEnter()
        {
            MadLevelProfile.SetLocked(levelName.Value, false);

            // Only when isSetAsFresh is true: MadIcon then starts that level as Locked, so the
            // unlock can be shown later.
            if (isSetAsFresh.Value)
            {
                MadLevelProfile.SetProfileString(MadLayout.FreshUnlockedLevelProperty, levelName.Value);
            }

            this.Finish();
        }
    }
}
