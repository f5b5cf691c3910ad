/*
 * Forwards UI calls to MadSceneLoader.current, which is only available after that loader's Start
 * has run.
 */
using UnityEngine;

namespace GarleLin {
	public class MadSceneLoaderLoad : MonoBehaviour {
		
		public void LoadScene(string name) {
			MadSceneLoader.current.LoadAsync(name);
		}
		
		public void RestartScene() {
			MadSceneLoader.current.RestartLevel();
		}
	}
}
