/*
 * Static queries over the active MadLevelConfiguration and the player profile. GetFirstLevel scans
 * groups in order, and the GetLast queries scan groups from last to first. A group is skipped when
 * its first entry is not a Level. Every group checked must hold at least one level, since index 0
 * is read directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Level = MadLevelManager.MadLevelConfiguration.Level;

namespace GarleLin {
	public class MadTools {

        /// <summary>
        /// Returns the first entry of the first group that starts with a Level, or null.
        /// </summary>
        public static MadLevelConfiguration.Level GetFirstLevel()
        {
            for (int g = 0; g < MadLevelConfiguration.GetActive().groups.Count; g++)
            {
                MadLevelConfiguration.Group grp = MadLevelConfiguration.GetActive().groups[g];
                if (grp.GetLevels()[0].type != MadLevel.Type.Level)
                    continue;
                return grp.GetLevels()[0];
            }
            return null;
        }

        public static Level GetLastCompletedLevel() {

			// Inside a group, only levels whose completed flag is both set and true qualify, and
			// the highest order wins: with orders 1–5 and 1–3 completed, order 3 is returned.
			for (int g = MadLevelConfiguration.GetActive().groups.Count - 1; g >= 0; g--)
			{
                MadLevelConfiguration.Group grp = MadLevelConfiguration.GetActive().groups[g];
                if (grp.GetLevels()[0].type != MadLevel.Type.Level)
                    continue;

                IEnumerable<Level> levels = from l in MadLevelConfiguration.GetActive().levels where l.groupId == grp.id && l.type == MadLevel.Type.Level && MadLevelProfile.IsCompletedSet(l.name) && MadLevelProfile.IsCompleted(l.name) == true orderby l.order descending select l;
				
				if(levels == null)
					continue;
				
				Level completedLevel = levels.FirstOrDefault();
				
				if(completedLevel != null)
					return completedLevel;
			}
			
			return null;
		}

        /// <summary>
        /// Returns the highest-order level in the named group whose lock flag is set and false, or
        /// null; the group must exist.
        /// </summary>
        public static Level GetLastUnlockedLevel(string groupName)
        {
            MadLevelConfiguration.Group grp = MadLevelConfiguration.GetActive().FindGroupByName(groupName);
            IEnumerable<Level> levels = from l in MadLevelConfiguration.GetActive().levels where l.groupId == grp.id && l.type == MadLevel.Type.Level && MadLevelProfile.IsLockedSet(l.name) && !MadLevelProfile.IsLocked(l.name) orderby l.order descending select l;
            if (levels == null)
                return null;

            Level unlockLevel = levels.FirstOrDefault();
            if (unlockLevel != null)
                return unlockLevel;
            return null;
        }

        /// <summary>
        /// Same test as the named overload, but it scans every Level group from last to first and
        /// returns the first match.
        /// </summary>
        public static Level GetLastUnlockedLevel() {
			for (int g = MadLevelConfiguration.GetActive().groups.Count - 1; g >= 0; g--) {
                MadLevelConfiguration.Group grp = MadLevelConfiguration.GetActive().groups[g];
                if (grp.GetLevels()[0].type != MadLevel.Type.Level)
                    continue;

                IEnumerable<Level> levels = from l in MadLevelConfiguration.GetActive().levels where l.groupId == grp.id && l.type == MadLevel.Type.Level && MadLevelProfile.IsLockedSet(l.name) && !MadLevelProfile.IsLocked(l.name) orderby l.order descending select l;
                if (levels == null)
                    continue;

                Level unlockLevel = levels.FirstOrDefault();
                if (unlockLevel != null)
                    return unlockLevel;
            }
            return null;
		}
	}
}
