// Stand-in for PlayerPrefsPlus: lets the game's scripts run here without the plug-in. Bools kept on top of
// PlayerPrefs (1 or 0).
using UnityEngine;

public static class PlayerPrefsPlus
{
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
    public static bool GetBool(string key, bool defaultValue = false) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }
    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}
