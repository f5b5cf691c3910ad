/*
 * Runs as a PlayMaker action after a level is completed: it unlocks the next level of type Level
 * and records both levels as fresh in the profile, so the map can present them. It finishes
 * without changing anything when no level is completed, when there is no next level, when the next
 * level is already unlocked, or when the next level lies in another world whose MapWorldConfig is
 * blocked.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;

    [ActionCategory("GarleLin")]
    public class MadCanUnlockNextLevel : FsmStateAction
    {
        public override void OnEnter()
        {
            MadLevelConfiguration.Level lastLevel = MadTools.GetLastCompletedLevel();
            if (lastLevel == null)
            {
                this.Finish();
                return;
            }

            string levelName = lastLevel.name;
            MadLevelConfiguration.Level currentLevel = MadLevelConfiguration.GetActive().FindLevelByName(levelName);
            MadLevelConfiguration.Level nextLevel = MadLevelConfiguration.GetActive().FindNextLevel(levelName, MadLevel.Type.Level, false);
            if (nextLevel == null)
            {
                this.Finish();
                return;
            }

            if (!MadLevelProfile.IsLocked(nextLevel.name))
            {
                this.Finish();
                return;
            }

            // The next level belongs to a different group, so the world config for that group is
            // looked up in the current layout. The cast requires MadLayout.currentLayout to be a
            // MadMapLayout.
            if (currentLevel.group.name != nextLevel.group.name)
            {
                // Get blocked World
                MapWorldConfig blockedWorld = ((MadMapLayout)MadLayout.currentLayout).mapConfig.worlds.Find(x => x.groupName == nextLevel.group.name);
                if (blockedWorld.IsBlocked)
                {
                    this.Finish();
                    return;
                }
            }

            // Writes both fresh keys around the unlock. MadIcon.GetInitState reads them to start
            // the completed icon as Unlocked and the newly unlocked icon as Locked.
            MadLevelProfile.SetProfileString(MadLayout.FreshCompletedLevelProperty, levelName);
            MadLevelProfile.SetLocked(nextLevel.name, false);
            MadLevelProfile.SetProfileString(MadLayout.FreshUnlockedLevelProperty, nextLevel.name);

            this.Finish();
        }
    }
}
