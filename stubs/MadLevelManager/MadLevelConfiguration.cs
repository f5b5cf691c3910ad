// Stand-in for Mad Level Manager's MadLevelConfiguration: the active level list with its groups, read from
// data/mad-levels.json (in the program's own folder) where the plug-in reads its asset.
// A host may add levels on top with AddLevel; after EngineHost.Reset the file is read afresh.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace MadLevelManager
{
    public class MadLevelConfiguration : ScriptableObject
    {
        [Serializable]
        public class Level
        {
            internal MadLevelConfiguration parent;
            public string name;
            public MadLevel.Type type;
            public int groupId;
            public int order;
            public string sceneName;
            public string arguments = "";
            /// <summary>Locked until the profile says otherwise.</summary>
            public bool lockedByDefault;
            /// <summary>Scenes loaded additively after the level's own scene.</summary>
            public List<string> extensionScenes = new List<string>();
            public Group group { get { return parent.groups.Find(g => g.id == groupId); } }
            /// <summary>The scene's path as SceneManager reports it (Scene.path) once loaded.</summary>
            public string scenePath { get { return sceneName; } }
        }

        [Serializable]
        public class Group
        {
            internal MadLevelConfiguration parent;
            public int id;
            public string name;
            public List<Level> GetLevels() { return parent.levels.Where(l => l.groupId == id).ToList(); }
        }

        public List<Level> levels = new List<Level>();
        public List<Group> groups = new List<Group>();

        static MadLevelConfiguration active;

        /// <summary>The active configuration: data/mad-levels.json plus what the host added.</summary>
        public static MadLevelConfiguration GetActive()
        {
            if (active == null || !FindObjectsOfType<MadLevelConfiguration>().Contains(active))
            {
                active = CreateInstance<MadLevelConfiguration>();
                active.name = "mad-levels";
                active.Read(Resources.DataFile("mad-levels.json"));
                MadLevel.Forget();
            }
            return active;
        }

        void Read(string path)
        {
            if (!File.Exists(path)) { Debug.LogWarning("Mad Level Manager: data/mad-levels.json not found, no levels configured"); return; }
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            foreach (var g in doc.RootElement.GetProperty("groups").EnumerateArray())
            {
                var groupName = g.GetProperty("name").GetString();
                FindOrAddGroup(groupName);
                foreach (var l in g.GetProperty("levels").EnumerateArray())
                {
                    string Text(string key) { return l.TryGetProperty(key, out var v) ? v.GetString() : null; }
                    var extension = l.TryGetProperty("extension", out var e) ? e.EnumerateArray().Select(s => s.GetString()).ToArray() : new string[0];
                    var level = AddLevel(Text("name"), Text("scene") ?? Text("name"),
                        (MadLevel.Type)Enum.Parse(typeof(MadLevel.Type), Text("type") ?? "Level"), groupName, Text("arguments") ?? "", extension);
                    level.lockedByDefault = l.TryGetProperty("locked", out var locked) && locked.GetBoolean();
                }
            }
        }

        Group FindOrAddGroup(string groupName)
        {
            var group = FindGroupByName(groupName);
            if (group != null) return group;
            group = new Group { parent = this, id = groups.Count == 0 ? 0 : groups.Max(g => g.id) + 1, name = groupName };
            groups.Add(group);
            return group;
        }

        /// <summary>For the host: adds a level at the end of its group (made if missing); levels keep group order.</summary>
        public Level AddLevel(string levelName, string sceneName, MadLevel.Type type = MadLevel.Type.Level, string groupName = "Default",
            string arguments = "", params string[] extensionScenes)
        {
            var group = FindOrAddGroup(groupName);
            var level = new Level { parent = this, name = levelName, sceneName = sceneName, type = type, groupId = group.id, arguments = arguments ?? "" };
            level.extensionScenes.AddRange(extensionScenes ?? new string[0]);
            int groupIndex = groups.IndexOf(group);
            int at = levels.FindLastIndex(l => groups.FindIndex(g => g.id == l.groupId) <= groupIndex) + 1;
            levels.Insert(at, level);
            for (int i = 0; i < levels.Count; i++) levels[i].order = i;
            return level;
        }

        public Level FindLevelByName(string levelName) { return levels.Find(l => l.name == levelName); }
        public Group FindGroupByName(string groupName) { return groups.Find(g => g.name == groupName); }

        IEnumerable<Level> OfType(MadLevel.Type type, int? groupId)
        {
            return levels.Where(l => l.type == type && (groupId == null || l.groupId == groupId));
        }

        /// <summary>Index of the level among all levels of that type, or -1.</summary>
        public int FindLevelIndex(MadLevel.Type type, string levelName) { return OfType(type, null).ToList().FindIndex(l => l.name == levelName); }
        /// <summary>Index of the level among its group's levels of that type, or -1.</summary>
        public int FindLevelIndex(MadLevel.Type type, int groupId, string levelName) { return OfType(type, groupId).ToList().FindIndex(l => l.name == levelName); }
        /// <summary>The index-th level of that type in the group, or null.</summary>
        public Level GetLevel(MadLevel.Type type, int groupId, int index) { return OfType(type, groupId).ElementAtOrDefault(index); }
        public int LevelCount(MadLevel.Type type, int groupId) { return OfType(type, groupId).Count(); }

        /// <summary>The first level of that type after the named one (in its group only when sameGroup), or null.</summary>
        public Level FindNextLevel(string currentLevelName, MadLevel.Type type, bool sameGroup)
        {
            return FindNext(currentLevelName, l => l.type == type, sameGroup);
        }

        internal Level FindNext(string currentLevelName, Func<Level, bool> match, bool sameGroup)
        {
            var current = FindLevelByName(currentLevelName);
            if (current == null) return null;
            return levels.Skip(levels.IndexOf(current) + 1).FirstOrDefault(l => match(l) && (!sameGroup || l.groupId == current.groupId));
        }
    }
}
