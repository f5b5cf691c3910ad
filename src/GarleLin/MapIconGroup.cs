/*
 * Spawns pooled icons for one level group onto the nodes of the sibling MapNodeGroup, and can add
 * a blocker on its blockerNode. Populate pairs levels with nodes by position. Show reveals every
 * icon and the blocker, and Find looks an icon up by level name. The pool "MapIcons", the prefabs,
 * `group`, `icons` and the MapNodeGroup must all be in place first.
 */
using System.Collections.Generic;
using MadLevelManager;
using PathologicalGames;
using UnityEngine;

namespace GarleLin {
	public class MapIconGroup : MonoBehaviour {
        public GameObject iconPrefab;
        public GameObject blockerPrefab;

        // references
        public List<MadIcon> icons;
        public LevelBlocker blocker;

        public MadLevelConfiguration.Group group;
		
		/// <summary>
		/// Added to each icon's position to form its index: with an offset of 10, the third icon
		/// gets 12.
		/// </summary>
		public int offset;

        /// <summary>
        /// Replaces the `blocker` reference; a blocker spawned earlier is not despawned here.
        /// </summary>
        public void CreateBlocker(MadLevelLockedConfig config)
        {
            MapNodeGroup nodeGroup = GetComponent<MapNodeGroup>();
            GameObject blockerObject = PoolManager.Pools["MapIcons"].Spawn(blockerPrefab, nodeGroup.blockerNode.transform).gameObject;
            // A zero anchored position places the spawned object on its parent node.
            blockerObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            LevelBlocker newBlocker = blockerObject.GetComponent<LevelBlocker>();
            newBlocker.LoadData(config);
            blocker = newBlocker;
        }

        public void Show() {
            for (int i = 0; i < icons.Count; i++)
                icons[i].Show();
            
			if(blocker != null)
				blocker.Show();
		}

        public void Populate()
        {
            MapNodeGroup nodeGroup = GetComponent<MapNodeGroup>();
            List<MadLevelConfiguration.Level> levels = group.GetLevels();
            // Extra levels are dropped when there are fewer nodes: 7 levels on 5 nodes spawns only
            // the first 5.
            levels = levels.GetRange(0, Mathf.Min(levels.Count, nodeGroup.Count));
            // Icons are appended, so a second Populate call adds a second set.
            for (int i = 0; i < levels.Count; i++)
                icons.Add(SpawnIcon(levels[i], nodeGroup.nodes[i], offset + i));
        }
		
        protected MadIcon SpawnIcon(MadLevelConfiguration.Level level, MapNode node, int index)
        {
            GameObject iconObject = PoolManager.Pools["MapIcons"].Spawn(iconPrefab, node.transform).gameObject;
            iconObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            MadIcon icon = iconObject.GetComponent<MadIcon>();
            icon.LoadData(level, index);
            return icon;
        }
		
		/// <summary>
		/// Linear search that returns the first icon whose level name matches, or null.
		/// </summary>
		public MadIcon Find(string levelName) {
			for (int i = 0; i < icons.Count; i++) {
				if(icons[i].level.name == levelName)
					return icons[i];
			}
			
			return null;
		}
	}
}
