/*
 * Builds one chunk of the map by spawning an icon from a pool for each level of a configuration
 * group, at the positions of the chunk's MadMapNode objects. Generate runs Build only when the
 * chunk has no MadWorldVariableRequirement or that requirement is unlocked. Build picks a
 * completed, locked or regular prefab for each level and places the nth level on the nth node, so
 * nodes needs at least as many entries as the group has levels. GetIcon finds a spawned icon by
 * level name.
 */
namespace GarleLin
{
    using MadLevelManager;
    using EasyEditor;
    using DG.Tweening;
    using UnityEngine;
    using System.Collections.Generic;
    using PathologicalGames;
    using System;

    public class MadMapChunk : MonoBehaviour
    {
        public string configurationGroupName = String.Empty;

        [SerializeField]
        private List<MadMapNode> nodes;
        public int configurationGroup;
        public MadLevelConfiguration configuration;
        [SerializeField]
        private GameObject regularIcon;
        [SerializeField]
        private GameObject lockedIcon;
        [SerializeField]
        private GameObject completedIcon;

        [HideInInspector]
        public int enumerationOffset;

        public int Count
        {
            get
            {
                return this.nodes.Count;
            }
        }

        /// <summary>
        /// Only wraps configuration. Build reads the level count through this property and the
        /// levels through the field, which is the same object.
        /// </summary>
        public MadLevelConfiguration currentConfiguration
        {
            get
            {
                return this.configuration;
            }
            set
            {
                this.configuration = value;
            }
        }

        /// <summary>
        /// This method acts as a bridge for generating MadMapChunk
        /// </summary>
        [Inspector]
        public void Generate()
        {
            // A locked requirement leaves the chunk empty; nothing is spawned for it.
            MadWorldVariableRequirement requirement = GetComponent<MadWorldVariableRequirement>();
            if (requirement == null || !requirement.IsLocked)
            {
                Build();
                return;
            }
        }

        /// <summary>
        /// Searches MadIcon components on this object and its children, and returns the first whose
        /// level name matches, or null.
        /// </summary>
        public MadIcon GetIcon(string levelName)
        { 
            List<MadIcon> childIconsAsChunk = new List<MadIcon>();
            childIconsAsChunk.AddRange(GetComponentsInChildren<MadIcon>());

            return childIconsAsChunk.Find(x => x.level.name == levelName);
        }


        private void Build()
        {
            int levelCount = currentConfiguration.LevelCount(MadLevel.Type.Level, this.configurationGroup);
            for (int looper = 0; looper < levelCount; looper++)
            {
                MadLevelConfiguration.Level level = this.configuration.GetLevel(MadLevel.Type.Level, this.configurationGroup, looper);

                Transform newIcon = null;

                // Completed takes precedence over locked, and a level that is neither gets the
                // regular prefab. Every prefab comes from the pool named "MapIcons", which must
                // exist.
                if (MadLevelProfile.IsCompleted(level.name))
                {
                    newIcon = PoolManager.Pools["MapIcons"].Spawn(this.completedIcon);
                }
                else if (MadLevelProfile.IsLocked(level.name))
                {
                    newIcon = PoolManager.Pools["MapIcons"].Spawn(this.lockedIcon);
                }
                else
                {
                    newIcon = PoolManager.Pools["MapIcons"].Spawn(this.regularIcon);
                }

                // Setting localPosition after parenting places the icon at the node's local
                // position. That lines up exactly when the nodes are direct children of the chunk.
                newIcon.SetParent(this.transform);

                newIcon.localPosition = nodes[looper].transform.localPosition;
                MadIcon icon = newIcon.GetComponent<MadIcon>();
                // The level is assigned directly rather than through LoadData, so no MapIconState
                // is picked here.
                icon.level = level;
            }
        }
    }
}
