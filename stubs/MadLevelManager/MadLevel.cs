// Stand-in for Mad Level Manager's MadLevel: the current level and level loading by name, next or continue,
// through UnityEngine.SceneManagement.SceneManager (the level's scene, then its extension scenes additively).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type { Other, Level, Extra }

        static string current;
        internal static AsyncOperation loading;

        /// <summary>Arguments of the level being loaded or played (set from the level when it loads).</summary>
        public static string arguments { get; set; } = "";

        /// <summary>The level last loaded through MadLevel, else the first level whose scene is the active one.
        /// A host may set it, as if that level were playing.</summary>
        public static string currentLevelName
        {
            get
            {
                var config = MadLevelConfiguration.GetActive();
                if (current != null) return current;
                var sceneName = SceneManager.GetActiveScene().name;
                return config.levels.FirstOrDefault(l => l.sceneName == sceneName)?.name;
            }
            set { MadLevelConfiguration.GetActive(); current = value; }
        }

        /// <summary>The last level of type Level that was left for another one (kept in the profile).</summary>
        public static string lastPlayedLevelName { get { return MadLevelProfile.GetProfileString("last_played_level"); } }

        internal static void Forget() { current = null; arguments = ""; loading = null; }

        static MadLevelConfiguration.Level Find(string levelName)
        {
            var level = MadLevelConfiguration.GetActive().FindLevelByName(levelName);
            if (level == null) throw new ArgumentException("Mad Level Manager: no level named '" + levelName + "' in the configuration");
            return level;
        }

        static void Enter(MadLevelConfiguration.Level level)
        {
            var left = MadLevelConfiguration.GetActive().FindLevelByName(currentLevelName ?? "");
            if (left != null && left.type == Type.Level) MadLevelProfile.SetProfileString("last_played_level", left.name);
            current = level.name;
            arguments = level.arguments;
        }

        public static void LoadLevelByName(string levelName)
        {
            var level = Find(levelName);
            Enter(level);
            SceneManager.LoadScene(level.sceneName);
            foreach (var scene in level.extensionScenes) SceneManager.LoadScene(scene, LoadSceneMode.Additive);
        }

        /// <summary>Starts loading; the level's scene and its extension scenes arrive on the next frame.</summary>
        public static AsyncOperation LoadLevelByNameAsync(string levelName)
        {
            var level = Find(levelName);
            Enter(level);
            var op = SceneManager.LoadSceneAsync(level.sceneName);
            op.completed += _ => { foreach (var scene in level.extensionScenes) SceneManager.LoadScene(scene, LoadSceneMode.Additive); };
            loading = op;
            return op;
        }

        /// <summary>Loads the next level of that type after the current one; null (and an error logged) if none.</summary>
        public static AsyncOperation LoadNextAsync(Type type)
        {
            return LoadNext(MadLevelConfiguration.GetActive().FindNextLevel(currentLevelName, type, false));
        }

        /// <summary>Loads the level that follows the current one in the configuration, whatever its type.</summary>
        public static AsyncOperation ContinueAsync()
        {
            return LoadNext(MadLevelConfiguration.GetActive().FindNext(currentLevelName, l => true, false));
        }

        static AsyncOperation LoadNext(MadLevelConfiguration.Level next)
        {
            if (next == null) { Debug.LogError("Mad Level Manager: no level after '" + currentLevelName + "'"); return null; }
            return LoadLevelByNameAsync(next.name);
        }

        public static string[] GetAllLevelNames() { return MadLevelConfiguration.GetActive().levels.Select(l => l.name).ToArray(); }
    }
}
