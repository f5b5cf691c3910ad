// Stand-in for Mad Level Manager's scene parts the game names: level property marker, sprite with a fill value,
// the loading screen (progress of the level load in flight) and its GameObject/Transform helpers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
    public class MadLevelProperty : MonoBehaviour { }

    public class MadSprite : MonoBehaviour
    {
        public float fillValue = 1f;
    }

    public class MadLevelLoadingScreen : MonoBehaviour
    {
        /// <summary>Progress (0 to 1) of the level MadLevel is loading asynchronously; 1 once it has arrived.</summary>
        public float progress { get { return MadLevel.loading == null ? 0f : MadLevel.loading.progress; } }
    }

    public static class MadGameObject
    {
        public static bool IsActive(GameObject go) { return go != null && go.activeInHierarchy; }
    }

    public static class MadTransform
    {
        /// <summary>Components of type T below the transform (not on it), inactive ones included.</summary>
        public static List<T> FindChildren<T>(Transform parent) where T : Component
        {
            return parent.GetComponentsInChildren<T>(true).Where(c => c.transform != parent).ToList();
        }
    }
}
