/*
 * Fills a ScrollRectLevelSelect with the items of its level group, then scrolls it. It can scroll
 * either to an index set in the inspector or to the last unlocked level. SpawnGroup adds the items
 * only on its first call, so later calls just scroll the list again.
 */
using UnityEngine;
using frame8.ScrollRectItemsAdapter.LevelSelect;

namespace GarleLin {
	public class ScrollRectLevelSelectSpawner : MonoBehaviour {

		[SerializeField] ScrollRectLevelSelect scrollRect;
		[SerializeField] int index;

		protected bool isSpawned;

		[EasyEditor.Inspector]
		public void SpawnGroup()
		{
			if (!isSpawned)
			{
				scrollRect.AddLevelGroup();
			}
			isSpawned = true;
			ScrollToLastUnlocked();
		}
		[EasyEditor.Inspector]
		public void ScrollTo()
		{
			scrollRect.ScrollTo(index, 0, 0); 
		}

		protected void ScrollToLastUnlocked()
		{


			var level = MadTools.GetLastUnlockedLevel(scrollRect.groupName);
			if (level == null) {
				// With no unlocked level, the item count itself is the target; 12 items gives
				// ScrollTo(12, 0, 0).
				scrollRect.ScrollTo(scrollRect.GetItemsCount(), 0, 0);
				return;
			}
			var group = MadLevelManager.MadLevelConfiguration.GetActive().FindGroupByName(scrollRect.groupName);
			var levelAmount = MadLevelManager.MadLevelConfiguration.GetActive().FindGroupByName(scrollRect.groupName).GetLevels().Count;
			var levelIndex = MadLevelManager.MadLevelConfiguration.GetActive().FindLevelIndex(MadLevelManager.MadLevel.Type.Level, group.id, level.name);
			// The found level index is stepped back by one, so a level at index 5 scrolls to item
			// 4.
			scrollRect.ScrollTo(levelIndex - 1, 0, 0); 
		}
	}
}
