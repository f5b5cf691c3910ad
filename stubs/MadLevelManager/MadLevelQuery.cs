// Stand-in for Mad Level Manager's MadLevelQuery: counts levels of the active configuration, and the level
// properties set in the profile, by group and type.
using System.Collections.Generic;
using System.Linq;

namespace MadLevelManager
{
    public class MadLevelQuery
    {
        string groupName;
        MadLevel.Type? type;
        string[] properties = new string[0];

        public MadLevelQuery ForGroup(string groupName) { this.groupName = groupName; return this; }
        public MadLevelQuery OfLevelType(MadLevel.Type type) { this.type = type; return this; }
        public MadLevelQuery SelectProperty(params string[] properties) { this.properties = properties; return this; }

        IEnumerable<MadLevelConfiguration.Level> Levels()
        {
            var config = MadLevelConfiguration.GetActive();
            var group = groupName == null ? null : config.FindGroupByName(groupName);
            if (groupName != null && group == null) return Enumerable.Empty<MadLevelConfiguration.Level>();
            return config.levels.Where(l => (group == null || l.groupId == group.id) && (type == null || l.type == type));
        }

        public int CountLevels() { return Levels().Count(); }

        /// <summary>How many of the selected properties are true, summed over the levels.</summary>
        public int CountEnabled() { return Levels().Sum(l => properties.Count(p => MadLevelProfile.GetLevelBoolean(l.name, p))); }
    }
}
