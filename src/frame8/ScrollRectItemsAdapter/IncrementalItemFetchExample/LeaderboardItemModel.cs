using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using System;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.IncrementalItemFetchExample
{
    /// <summary>
    /// Custom data class.
    /// </summary>
    [Serializable]
    public class LeaderboardItemModel
    {
        // Content
        public GPScore score;
	}
}
