// Stand-in for Unity's SceneManager: scenes by name and build index, the active scene, single and additive loads
// (a single load destroys every object not kept by DontDestroyOnLoad; async loads take frames), unloads and the
// sceneLoaded/sceneUnloaded events. A scene's content is what the host builds when it loads: it may register a
// builder per scene name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        /// <summary>
        /// The path is just the name here; Unity gives the scene's asset path, ending in .unity.
        /// </summary>
        public string path { get { return name; } }
        public bool isLoaded { get { var h = handle; return h != 0 && SceneManager.loadedScenes.Any(s => s.handle == h); } }
        public GameObject[] GetRootGameObjects() { var h = handle; return GameObject.all.Where(g => g.transform.parent == null && g.sceneOf.handle == h).ToArray(); }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        /// <summary>The build settings' scene list, in build order; the host fills it.</summary>
        public static readonly List<string> BuildScenes = new List<string>();
        /// <summary>What builds a scene's objects when it loads; the host fills it.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<Scene> loadedScenes = new List<Scene>();
        static int nextHandle;
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return loadedScenes.Count; } }

        public static Scene GetActiveScene()
        {
            // The first call makes a scene named Main with build index -1; in Unity an active
            // scene already exists.
            if (active.handle == 0) { active = NewScene("Main", -1); loadedScenes.Add(active); }
            return active;
        }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var old = active; active = scene;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }
        public static Scene GetSceneAt(int index) { return loadedScenes[index]; }
        public static Scene GetSceneByName(string name) { return loadedScenes.FirstOrDefault(s => s.name == name); }
        public static Scene GetSceneByPath(string path) { return loadedScenes.FirstOrDefault(s => s.path == path || path.EndsWith("/" + s.name + ".unity")); }

        static Scene NewScene(string name, int index) { return new Scene { handle = ++nextHandle, name = name, buildIndex = index }; }
        static string NameOf(int index) { return index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : throw new ArgumentException("Scene index " + index + " is not in the build settings"); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        /// <summary>
        /// Loads at once, running the builder and the events before returning; Unity's LoadScene
        /// finishes on the next frame. A name not in BuildScenes still loads here, with build index
        /// -1, where Unity refuses a scene missing from the build settings.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            GetActiveScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in GameObject.all.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) g.DestroyNow();
                foreach (var s in loadedScenes.ToList()) { loadedScenes.Remove(s); sceneUnloaded?.Invoke(s); }
            }
            var scene = NewScene(sceneName, BuildScenes.IndexOf(sceneName));
            loadedScenes.Add(scene);
            var previous = active;
            active = scene;
            if (Builders.TryGetValue(sceneName, out var build)) build();
            if (mode == LoadSceneMode.Additive) active = previous;
            else activeSceneChanged?.Invoke(previous, scene);
            sceneLoaded?.Invoke(scene, mode);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Step(op, () => LoadScene(sceneName, mode));
            return op;
        }
        /// <summary>One step a frame: progress climbs by 0.3 to 0.9 and waits there while allowSceneActivation is
        /// off; on the frame after, the scene arrives and the operation is done.</summary>
        static void Step(AsyncOperation op, Action arrive)
        {
            EngineHost.Later(0f, () =>
            {
                if (op.progress < 0.9f) { op.progress = Mathf.Min(op.progress + 0.3f, 0.9f); Step(op, arrive); }
                else if (!op.allowSceneActivation) Step(op, arrive);
                else { arrive(); op.Finish(); }
            });
        }
        public static bool UnloadScene(string sceneName) { return Unload(GetSceneByName(sceneName)); }
        public static bool UnloadScene(Scene scene) { return Unload(scene); }
        static bool Unload(Scene scene)
        {
            if (!scene.isLoaded) return false;
            foreach (var g in scene.GetRootGameObjects()) g.DestroyNow();
            loadedScenes.Remove(scene);
            if (active == scene) active = loadedScenes.FirstOrDefault();
            sceneUnloaded?.Invoke(scene);
            return true;
        }
        internal static void ResetScenes() { loadedScenes.Clear(); active = default(Scene); }
    }
}
