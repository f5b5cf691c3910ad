/*
 * A scene loader that starts asynchronous level loads through MadLevel and records the scene paths
 * it expects to arrive: the level's main scene plus the scenes of an additive group. LoadAsync and
 * ContinueAsync rebuild that list and then start CoAsyncLoad, which reports progress. OnSceneLoad
 * removes each path as its scene arrives, makes the main scene active, and fires OnSceneLoaded
 * once the list is empty. isLocked is set on the first load and never cleared here, so while
 * isAutoLock is on, later LoadAsync and ContinueAsync calls return at once.
 */
using System.Collections;
using System.Collections.Generic;
using MadLevelManager;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Level = MadLevelManager.MadLevelConfiguration.Level;

namespace GarleLin {
	public class MadSceneLoader : SceneSingleton<MadSceneLoader> {

		/// <summary>
		/// Paths still expected; it is null until the first tracking call, and UnloadPrevious
		/// leaves it empty.
		/// </summary>
		private List<string> currentMultiSceneStack;
		
		/// <summary>
		/// Compared with the name of each arriving scene to pick the one made active.
		/// </summary>
		protected string mainLoadedScene;
		
		public UnityEvent OnStarted;
		public UnityEvent OnSceneLoaded;
		[System.Serializable]
		public class OnProgressChangedEvent : UnityEvent<float> {}
		public OnProgressChangedEvent OnProgressChanged;
		
		// lock control
		[SerializeField]
		private bool isAutoLock = true;
		protected bool isLocked = false;
		
		// singleton
		public static MadSceneLoader current;
		
		// loading
		private AsyncOperation async = null;
		
		/// <summary>
		/// `current` is assigned in Start, so callers that run earlier see the previous instance or
		/// null.
		/// </summary>
		void Start () {
			current = this;
		}
		
		void OnEnable () {
			SceneManager.sceneLoaded += OnSceneLoad;
		}
	
		void OnDisable () {
			SceneManager.sceneLoaded -= OnSceneLoad;
		}
		
		void OnDestroy () {
			SceneManager.sceneLoaded -= OnSceneLoad;
		}

		void OnSceneLoad(Scene scene, LoadSceneMode mode)

		{
			// Loads not started through this loader leave the stack null, and scenes it does not track
			// are ignored here.
			if(currentMultiSceneStack == null)
				return;
				
			// Remove returns false for an untracked path, so only scenes this loader requested
			// count toward completion.
			if(!currentMultiSceneStack.Remove(scene.path))
				return;
				
			if(mainLoadedScene == scene.name)
			{
				Debug.Log("Set-Active: "+mainLoadedScene);
				SceneManager.SetActiveScene(scene);
			}
				
			// With a main scene and two additive scenes tracked, this fires as the third of them
			// arrives.
			if(currentMultiSceneStack.Count == 0)
				if(OnSceneLoaded != null)
					OnSceneLoaded.Invoke();
		}
		
		//########
		// load a scene
		
		public void LoadAsync(string sceneName) {
			// The lock check comes first; then a load still in progress blocks a new one.
			if(isAutoLock && isLocked)
				return;
			
			if(async != null && !async.isDone) {
				Debug.Log("asynchronous loading already started");
				return;
			}
			isLocked = true;

			// TrackScene replaces the list and TrackAdditives appends to it, so this order has to
			// hold.
			Level level = TrackScene(sceneName);
			TrackAdditives(sceneName, level);
		
			// The lambda defers the MadLevel call until the coroutine runs.
			System.Func<AsyncOperation> action = () => MadLevel.LoadLevelByNameAsync(sceneName);
			StartCoroutine(CoAsyncLoad(action));
		}
		
		public void LoadSceneAsync(string sceneName) {
			LoadAsync(sceneName);
		}
		
		public void RestartLevel() {
			LoadAsync(MadLevel.currentLevelName);
		}
		
		/// <summary>
		/// Unlike LoadAsync, this neither checks nor sets the lock and rebuilds no tracking list.
		/// </summary>
		public void LoadNextLevel() {
			MadLevel.LoadNextAsync(MadLevel.Type.Level);
		}

		/// <summary>
		/// Each Track method looks the level up by name and records its scene name and path; the
		/// level name must exist in the active configuration.
		/// </summary>
		Level TrackCurrentScene() {
			currentMultiSceneStack = new List<string>();
			
			mainLoadedScene = MadLevelConfiguration.GetActive().FindLevelByName(MadLevel.currentLevelName).sceneName;
			currentMultiSceneStack.Add(MadLevelConfiguration.GetActive().FindLevelByName(MadLevel.currentLevelName).scenePath);
			return MadLevelConfiguration.GetActive().FindLevelByName(MadLevel.currentLevelName);
		}
		
		Level TrackPreviousScene() {
			currentMultiSceneStack = new List<string>();
			
			mainLoadedScene = MadLevelConfiguration.GetActive().FindLevelByName(GetTruePreviousLevel()).sceneName;
			currentMultiSceneStack.Add(MadLevelConfiguration.GetActive().FindLevelByName(GetTruePreviousLevel()).scenePath);

			return MadLevelConfiguration.GetActive().FindLevelByName(GetTruePreviousLevel());
		}
		
		Level TrackScene(string sceneName) {
			currentMultiSceneStack = new List<string>();
			
			mainLoadedScene = MadLevelConfiguration.GetActive().FindLevelByName(sceneName).sceneName;
			currentMultiSceneStack.Add(MadLevelConfiguration.GetActive().FindLevelByName(sceneName).scenePath);
			return MadLevelConfiguration.GetActive().FindLevelByName(sceneName);
		}
		
		/// <summary>
		/// The group is first looked up by the given name, then by the level's arguments string; if
		/// neither names a group, nothing is appended. Every level in the group found adds its
		/// scene path.
		/// </summary>
		void TrackAdditives(string additiveGroup, Level level) {
			List<string> sceneToLoad = new List<string>();

			MadLevelConfiguration.Group additive = MadLevelConfiguration.GetActive().FindGroupByName(additiveGroup);
			if(additive == null) {
				if(level.arguments != string.Empty)
				{
					additive = MadLevelConfiguration.GetActive().FindGroupByName(level.arguments);
					if(additive == null)
						return;
						
					additiveGroup = level.arguments;
				}
				else
					return;	
			}
			
			List<Level> levels = MadLevelConfiguration.GetActive().FindGroupByName(additiveGroup).GetLevels();
			for(int i = 0; i < levels.Count; i++) {
				currentMultiSceneStack.Add(levels[i].scenePath);
			}
		}
		
		/// <summary>
		/// Returns MadLevel's last played level name unchanged.
		/// </summary>
		protected string GetTruePreviousLevel() {
			string levelName = MadLevel.lastPlayedLevelName;
			return levelName;
		}
		
		/// <summary>
		/// Rebuilds the list for the previous level and its additives and unloads each of those
		/// scenes by path.
		/// </summary>
		public void UnloadPrevious() {
			Level level = TrackPreviousScene();
			TrackAdditives(MadLevelConfiguration.GetActive().FindLevelByName(GetTruePreviousLevel()).sceneName, level);
			
			for (int i = 0; i < currentMultiSceneStack.Count; i++) {
				SceneManager.UnloadScene(SceneManager.GetSceneByPath(currentMultiSceneStack[i]));
			}
			
			// Emptying the list makes OnSceneLoad ignore later loads until the next tracking call.
			currentMultiSceneStack.Clear();
		}
		
		//########
		// continue to next
		
		public void ContinueAsync() {
			if(isAutoLock && isLocked)
				return;
			
			if(async != null && !async.isDone) {
				Debug.Log("asynchronous loading already started");
				return;
			}
			isLocked = true;

			// Tracks the current level because MadLevel.ContinueAsync is expected to load from it.
			Level level = TrackCurrentScene();
			TrackAdditives(MadLevelConfiguration.GetActive().FindLevelByName(MadLevel.currentLevelName).sceneName, level);
			
			System.Func<AsyncOperation> action = () => MadLevel.ContinueAsync();
			StartCoroutine(CoAsyncLoad(action));
		}
		
		/// <summary>
		/// Keeps the operation in `async` so the load-in-progress guards can inspect it.
		/// </summary>
		IEnumerator CoAsyncLoad(System.Func<AsyncOperation> action) {
			async = action();
			
			while(!async.isDone){
				if(OnProgressChanged != null) {
					// Reported value is (progress + 0.1) × 100: 0.45 gives 55, 0.9 gives 100.
					OnProgressChanged.Invoke((async.progress + 0.1f) * 100);
					Debug.Log("Loading Progress: " + async.progress);
				}
				yield return null;
			}
		}
	}
}
