/*
 * Leaderboard list settings: how many scores the first request loads, a total capacity value, and
 * the time span to load.
 */
using System;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.ScrollRectItemsAdapter.Util;
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.IncrementalItemFetchExample
{
    [Serializable]
    public class LeaderboardParams : BaseParamsWithPrefabAndData<LeaderboardItemModel>
    {
		public int preFetchedItemsCount;
		public int totalCapacity;
        public GPBoardTimeSpan timeSpan;
    }
}
