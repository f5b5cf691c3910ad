// Stand-in for Mad Level Manager's MadLevelProfile: the player's level states (completed, locked, level and
// profile properties) kept for real in PlayerPrefs, one JSON string for the whole profile.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevelProfile
    {
        const string PrefsKey = "MadLevelProfile";
        static string cachedRaw;
        static Dictionary<string, string> cached = new Dictionary<string, string>();

        // The profile as read from PlayerPrefs (re-read whenever PlayerPrefs changed under it).
        static Dictionary<string, string> Values
        {
            get
            {
                var raw = PlayerPrefs.GetString(PrefsKey, "");
                if (raw != cachedRaw)
                {
                    cached = raw == "" ? new Dictionary<string, string>() : JsonSerializer.Deserialize<Dictionary<string, string>>(raw);
                    cachedRaw = raw;
                }
                return cached;
            }
        }

        static string Get(string key) { return Values.TryGetValue(key, out var v) ? v : null; }
        static void Set(string key, string value)
        {
            var values = Values;
            values[key] = value;
            cachedRaw = JsonSerializer.Serialize(values);
            PlayerPrefs.SetString(PrefsKey, cachedRaw);
        }
        static string LevelKey(string levelName, string property) { return "level/" + levelName + "/" + property; }
        static string ProfileKey(string property) { return "profile/" + property; }

        public static string recentLevelSelected
        {
            get { return GetProfileString("recent_level_selected"); }
            set { SetProfileString("recent_level_selected", value); }
        }

        public static bool IsCompleted(string levelName) { return GetLevelBoolean(levelName, "@completed"); }
        public static bool IsCompletedSet(string levelName) { return IsLevelPropertySet(levelName, "@completed"); }
        public static void SetCompleted(string levelName, bool completed) { SetLevelBoolean(levelName, "@completed", completed); }

        /// <summary>A level whose lock was never stored is locked as the configuration says (its lockedByDefault).</summary>
        public static bool IsLocked(string levelName)
        {
            if (IsLockedSet(levelName)) return GetLevelBoolean(levelName, "@locked");
            var level = MadLevelConfiguration.GetActive().FindLevelByName(levelName);
            return level != null && level.lockedByDefault;
        }
        public static bool IsLockedSet(string levelName) { return IsLevelPropertySet(levelName, "@locked"); }
        public static void SetLocked(string levelName, bool locked) { SetLevelBoolean(levelName, "@locked", locked); }

        public static bool GetLevelBoolean(string levelName, string property) { return Get(LevelKey(levelName, property)) == "true"; }
        public static void SetLevelBoolean(string levelName, string property, bool value) { Set(LevelKey(levelName, property), value ? "true" : "false"); }
        public static bool IsLevelPropertySet(string levelName, string property) { return Get(LevelKey(levelName, property)) != null; }

        public static string GetProfileString(string property) { return Get(ProfileKey(property)) ?? ""; }
        public static void SetProfileString(string property, string value) { Set(ProfileKey(property), value ?? ""); }
        public static bool IsProfilePropertySet(string property) { return Get(ProfileKey(property)) != null; }

        /// <summary>The whole profile as one string, for a save file or a server.</summary>
        public static string SaveProfileToString() { return JsonSerializer.Serialize(Values); }
        /// <summary>Replaces the whole profile with one saved by SaveProfileToString.</summary>
        public static void LoadProfileFromString(string profile)
        {
            var values = string.IsNullOrEmpty(profile) ? new Dictionary<string, string>() : JsonSerializer.Deserialize<Dictionary<string, string>>(profile);
            cached = values;
            cachedRaw = JsonSerializer.Serialize(values);
            PlayerPrefs.SetString(PrefsKey, cachedRaw);
        }
    }
}
