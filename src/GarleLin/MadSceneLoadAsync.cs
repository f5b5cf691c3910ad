/*
 * Forwards scene-load and restart requests to the scene's MadSceneLoader singleton, so any object
 * holding this component can trigger them without a direct reference.
 */
namespace GarleLin
{
    using MadLevelManager;
    using UnityEngine;

    public class MadSceneLoadAsync : MonoBehaviour
    {
        public void LoadSceneAsync(string sceneName)
        {
            SceneSingleton<MadSceneLoader>.instance.LoadSceneAsync(sceneName);
        }

        public void RestartLevel()
        {
            SceneSingleton<MadSceneLoader>.instance.RestartLevel();
        }
    }
}
