/*
 * PlayMaker action that counts the enabled star_1, star_2 and star_3 properties over the
 * Level-type levels of each configuration group. It writes the total to the world variable "Stars"
 * and then finishes.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;
    using DarkTonic.CoreGameKit;

    [ActionCategory("GarleLin")]
    public class SetWorldVariableStars : FsmStateAction
    {
        public override void OnEnter()
        {
            int worldStars = 0;
            for (int index = 0; index < MadLevelConfiguration.GetActive().groups.Count; index++)
            {
                MadLevelConfiguration.Group group = MadLevelConfiguration.GetActive().groups[index];

                // A group is skipped entirely when its first entry is not of type Level. Indexing
                // [0] requires every group to have at least one entry.
                if (group.GetLevels()[0].type != MadLevel.Type.Level)
                {
                    continue;
                }

                // Counts the star properties that are enabled: two levels with three and one stars
                // add 4.
                worldStars += new MadLevelQuery()
                .ForGroup(group.name)
                .OfLevelType(MadLevel.Type.Level)
                .SelectProperty("star_1", "star_2", "star_3")
                .CountEnabled();
            }

            WorldVariableTracker.GetWorldVariable("Stars").SetIntValueIfAllowed(worldStars);

            this.Finish();
        }
    }
}
