/*
 * Lays out a scrolling world map with one spawned group per entry in mapConfig.worlds. Awake
 * caches the active configuration, sizes iconGroups to the world count and registers this object
 * as MadLayout.currentLayout. Generate spawns the worlds one at a time in a coroutine: each
 * world's prefab goes under content with its group and level offset, gets a blocker if the world
 * is blocked, and then populates its icons. SpawnComplete then centres the scroll view on the last
 * unlocked level's icon and raises OnSpawnedComplete. GetIcon, Show and Populate walk the groups
 * in world order.
 */
namespace GarleLin
{
    using DG.Tweening;
    using EasyEditor;
    using MadLevelManager;
    using PathologicalGames;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;

    public class MadMapLayout : MadLayout
    {
        [SerializeField]
        public MapConfig mapConfig;
        [SerializeField]
        private MapIconGroup[] iconGroups;

        public bool isSetAsFirstSibling = true;
        [SerializeField]
        private ScrollRectEnsureVisible ensureVisible;
        [SerializeField]
        private RectTransform content;

        public UnityEvent OnSpawnedComplete;

        [SerializeField]
        private float worldSpawnDelay = 0.1f;

        private void Awake()
        {
            this.configuration = MadLevelConfiguration.GetActive();
            // The array is sized before any spawning, because SpawnWorld stores each group at its
            // world index.
            this.iconGroups = new MapIconGroup[mapConfig.worlds.Count];
            
            MadLayout.currentLayout = this;
        }

        /// <summary>
        /// Gets the last played level, or the first level if none was played yet
        /// </summary>
        /// <returns>The last played level.</returns>
        public MadLevelConfiguration.Level GetLastPlayedLevel()
        {
            // A null or empty last-played name falls back to the first level of the first world.
            string levelName = MadLevel.lastPlayedLevelName;
            if (!String.IsNullOrEmpty(levelName))
            {
                return this.configuration.FindLevelByName(levelName);
            }

            return this.GetFirstLevel();
        }

        private void OnDisable()
        {
        }

        private void OnDestroy()
        {
        }

        public MadIcon GetFreshUnlockedIcon()
        {
            string levelName = MadLevelProfile.GetProfileString(FreshUnlockedLevelProperty);
            return GetIcon(levelName);
        }

        public MadIcon GetFreshCompletedIcon()
        {
            string levelName = MadLevelProfile.GetProfileString(FreshCompletedLevelProperty);
            return GetIcon(levelName);
        }

        /// <summary>
        /// Uses the first world in mapConfig order, not the configuration's own group order.
        /// </summary>
        public MadLevelConfiguration.Level GetFirstLevel()
        {
            return GetFirstLevelOfGroup(mapConfig.worlds[0].groupName);
        }

        protected MadLevelConfiguration.Level GetFirstLevelOfGroup(string groupName)
        {
            // Get level of group: Always return Level type not Empty type
            return this.configuration.FindGroupByName(groupName).GetLevels().Find(x => x.type == MadLevel.Type.Level);
        }

        /// <summary>
        /// Returns the total level count of the worlds listed before the named one. With worlds A
        /// (10 levels), B (12) and C, the offset of A is 0 and of C is 22. An unknown name returns
        /// the total over all worlds.
        /// </summary>
        protected int GetOffsetOfGroup(string groupName)
        {
            int offset = 0;
            for (int index = 0; index < mapConfig.worlds.Count; index++)
            {
                if (mapConfig.worlds[index].groupName == groupName)
                {
                    return offset;
                }

                int childCount = new MadLevelQuery().ForGroup(mapConfig.worlds[index].groupName).CountLevels();
                offset += childCount;
            }

            return offset;
        }

        protected MapIconGroup SpawnWorld(string worldName, int worldIndex)
        {
            MapWorldConfig configWorld = mapConfig.worlds.Find(x => x.groupName == worldName);
            int levelOffset = GetOffsetOfGroup(worldName);

            // Always instantiates the world's first prefab under content, then resets the scale to
            // one.
            GameObject newWorld = GameObject.Instantiate(configWorld.GetPrefab(0).gameObject, this.content.transform);

            newWorld.transform.localScale = Vector3.one;
            if (this.isSetAsFirstSibling)
            {
                // Each new world becomes the first child of content, so later worlds come before
                // earlier ones in sibling order.
                newWorld.transform.SetAsFirstSibling();
            }

            MapIconGroup iconGroup = newWorld.GetComponent<MapIconGroup>();
            iconGroup.group = MadLevelConfiguration.GetActive().FindGroupByName(configWorld.groupName);
            // The group receives the number of levels in the preceding worlds, as computed by
            // GetOffsetOfGroup.
            iconGroup.offset = levelOffset;

            if (configWorld.IsBlocked)
            {
                iconGroup.CreateBlocker(configWorld.lockedLevelConfig);
            }

            // GetIcon, Show and Populate loop over the whole array, so they need every slot filled
            // by a spawn pass first.
            this.iconGroups[worldIndex] = iconGroup;

            return iconGroup;
        }

        public void Populate()
        {
            for (int index = 0; index < this.iconGroups.Length; index++)
            {
                this.iconGroups[index].Populate();
            }
        }

        /// <summary>
        /// Spawns and populates every world in one frame, then runs SpawnComplete.
        /// </summary>
        public void SpawnAll()
        {
            for (int index = 0; index < mapConfig.worlds.Count; index++)
            {                
                SpawnWorld(mapConfig.worlds[index].groupName, index);
                this.iconGroups[index].Populate();
            }

            SpawnComplete();
        }

        public void SpawnAll(float delay)
        {
            StartCoroutine(CoSpawnAll(delay));
        }

        public override MadIcon GetIcon(string levelName)
        {
            for (int index = 0; index < this.iconGroups.Length; index++)
            {
                MadIcon icon = this.iconGroups[index].Find(levelName);
                if (icon != null)
                {
                    return icon;
                }
            }

            return null;
        }

        /// <summary>
        /// Waits the delay after every world, the last one included, and then one more frame before
        /// SpawnComplete. Three worlds at 0.1 seconds take at least 0.3 seconds plus a frame.
        /// </summary>
        IEnumerator CoSpawnAll(float delay)
        {
            for (int index = 0; index < mapConfig.worlds.Count; index++)
            {                
                SpawnWorld(mapConfig.worlds[index].groupName, index);
                this.iconGroups[index].Populate();

                yield return new WaitForSeconds(delay);
            }

            yield return null;
            SpawnComplete();
        }

        protected void SpawnComplete()
        {
            // Requires the last unlocked level's icon to have been spawned in one of the groups,
            // since the icon's RectTransform is read directly.
            RectTransform iconRectTransform = GetIcon(MadTools.GetLastUnlockedLevel().name).GetComponent<RectTransform>();
            ensureVisible.CenterOnItem(iconRectTransform);

            if (this.OnSpawnedComplete != null)
            {
                this.OnSpawnedComplete.Invoke();
            }
        }

        public override void Generate()
        {
            // Generating all worlds at one go will cause the game to stop for a few seconds (depends on target machine performance)
            SpawnAll(worldSpawnDelay);
        }

        public override void Show()
        {
            for (int index = 0; index < this.iconGroups.Length; index++)
            {
                this.iconGroups[index].Show();
            }
        }
    }
}
