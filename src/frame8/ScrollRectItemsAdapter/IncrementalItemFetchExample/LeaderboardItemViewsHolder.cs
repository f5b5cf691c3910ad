using GarleLin;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using UnityEngine;
using UnityEngine.UI;

namespace frame8.ScrollRectItemsAdapter.IncrementalItemFetchExample
{
    /// <summary>
    /// You can have as many models (ViewsHolder types), as you want.
    /// Just remember to set <see cref="BaseItemViewsHolder.root"/> to be the gameobject with the <see cref="RectTransform"/> be acting as the root of the item.
    /// If you don't use prefabs but instead you instantiate them yourself, use <see cref="BaseItemViewsHolder.MarkAsManuallyCreatedByAdapter(MonoBehaviour, Transform, bool)"/>
    /// </summary>
    public class LeaderboardItemViewsHolder : BaseItemViewsHolder
    {
        public LeaderboardItem leaderboardItem;
        public override void CollectViews()
        {
            base.CollectViews();
            // The prefab root must carry a LeaderboardItem. Otherwise GetComponent returns null
            // and Repaint throws when rows bind.
            leaderboardItem = root.GetComponent<LeaderboardItem>();
        }
    }
}
