/*
 * Describes an asset for one map world: its group name, its node-group prefabs and an optional
 * lock config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GarleLin
{
    [CreateAssetMenu(menuName = "GarleLin/MapWorldConfig")]
    [Serializable]
    public class MapWorldConfig : ScriptableObject
    {
        public string groupName;
        public List<MapNodeGroup> prefabs;
        public MadLevelLockedConfig lockedLevelConfig;

        public MapNodeGroup GetPrefab(int index)
        {
            // Indexes past the end are clamped to the last prefab. With 3 prefabs, index 7 returns
            // prefabs[2]. Negative indexes are not clamped.
            if (index >= prefabs.Count)
            {
                index = prefabs.Count - 1;
            }

            return prefabs[index];
        }

        public bool IsBlocked
        {
            // A world counts as blocked whenever any lock config is assigned, no matter what that
            // config contains.
            get { return lockedLevelConfig != null; }
        }
    }
}
