/*
 * When LoadLevel is called, stores the sibling LevelIcon's name as the selected level and its
 * arguments as MadLevel.arguments, then raises OnLoadLevel so listeners can start the load.
 * RequireComponent guarantees the LevelIcon is there.
 */
namespace GarleLin.LevelSelection
{
    using MadLevelManager;
    using UnityEngine;
    using UnityEngine.Events;

    [RequireComponent(typeof(LevelIcon))]
    public class LevelIconLoader : MonoBehaviour
    {
        public UnityEvent OnLoadLevel;

        public void LoadLevel()
        {
            LevelIcon icon = GetComponent<LevelIcon>();
            MadLevelProfile.recentLevelSelected = icon.Name;
            MadLevel.arguments = icon.Arguments;

            if (this.OnLoadLevel != null)
            {
                this.OnLoadLevel.Invoke();
            }
        }
    }
}
