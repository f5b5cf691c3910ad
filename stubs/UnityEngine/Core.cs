// Stand-in for Unity's Time, Debug (to the console), PlayerPrefs (kept values, saved to a file under
// Application.persistentDataPath on Save), Application, Screen, Input and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float clock, unscaledClock;
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return clock; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledClock; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledClock += dt;
            deltaTime = dt * timeScale;
            clock += deltaTime;
            frameCount++;
        }
        internal static void ResetClock() { clock = unscaledClock = 0f; deltaTime = unscaledDeltaTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public static class Debug
    {
        /// <summary>Every line logged, for the host to read.</summary>
        public static readonly List<string> Lines = new List<string>();
        static void Write(string prefix, object message)
        {
            var line = prefix + (message ?? "Null");
            Lines.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception e) { Write("Exception: ", e); }
    }

    public static class PlayerPrefs
    {
        static bool loaded;
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (!loaded)
                {
                    loaded = true;
                    if (File.Exists(FilePath))
                    {
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                            values[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString() : (object)pair.Value.GetInt32();
                    }
                }
                return values;
            }
        }

        static T Get<T>(string key, T fallback) { return Values.TryGetValue(key, out var v) && v is T t ? t : fallback; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { loaded = true; values.Clear(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Application
    {
        /// <summary>Where saved files go; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "GameData");
        public static bool isPlaying { get { return true; } }
        /// <summary>Urls asked to open, for the host to read.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static bool QuitRequested { get; private set; }
        public static void Quit() { QuitRequested = true; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 160f;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
    }

    // Immediate-mode GUI (OnGUI): nothing is drawn here.
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle { public TextAnchor alignment; public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
    public static class GUILayout { public static void Box(string text) { } }

    public enum KeyCode { None, Escape, Space, Return, Backspace, Tab, LeftArrow, RightArrow, UpArrow, DownArrow, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1 }

    /// <summary>Input: no device here; the host presses and releases keys, each seen only in the frame it runs next.</summary>
    public static class Input
    {
        static readonly Dictionary<(KeyCode, bool), int> seenIn = new Dictionary<(KeyCode, bool), int>();
        public static void Press(KeyCode key) { seenIn[(key, false)] = Time.frameCount + 1; }
        public static void Release(KeyCode key) { seenIn[(key, true)] = Time.frameCount + 1; }
        public static bool GetKeyDown(KeyCode key) { return Seen(key, false); }
        public static bool GetKeyUp(KeyCode key) { return Seen(key, true); }
        static bool Seen(KeyCode key, bool up) { return seenIn.TryGetValue((key, up), out var frame) && frame == Time.frameCount; }
        internal static void Clear() { seenIn.Clear(); }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Finish() { progress = 1f; isDone = true; completed?.Invoke(this); }
    }

    public static class Resources
    {
        /// <summary>Assets under their Resources path, put there by the host.</summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        public static T Load<T>(string path) where T : Object { return Assets.TryGetValue(path, out var o) ? o as T : null; }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
        /// <summary>For the stand-ins: a plug-in's settings file, which the build copies beside the program under data/.</summary>
        internal static string DataFile(string file) { return Path.Combine(AppContext.BaseDirectory, "data", file); }
    }
}
