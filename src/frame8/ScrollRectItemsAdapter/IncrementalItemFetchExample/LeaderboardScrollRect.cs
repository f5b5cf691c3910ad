using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using frame8.Logic.Misc.Visual.UI.MyScrollRect;
using frame8.Logic.Misc.Visual.UI;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter.HandlingDragFromOutside;
using GarleLin;

namespace frame8.ScrollRectItemsAdapter.IncrementalItemFetchExample
{
    /// <summary>
    /// <para>IMPORTANT: Many methods are called internally by the adapter. Check out the <see cref="MyScrollRect"/> class's virtual methods and comments for a better understanding.</para>
    /// </summary>
    public class LeaderboardScrollRect : SRIA<LeaderboardParams, LeaderboardItemViewsHolder>
    {   
        bool _Fetching = false; // use this flag to know when the adapter is still fetching items from the server (remote or local), so as to prevent
                                // over-fetching when ScrollBeginReached removes and re-adds the loading cell (this triggers the update of items,
                                // causing the adapter to look if there are new items to fetch, be the list not having its end limit value updated yet)
        private bool isFetchedPlayerCentered = false;
        /// <summary>
        /// Set only after a successful load. UpdateViewsHolder dereferences it, so rows must not be
        /// bound before then.
        /// </summary>
        private GPLeaderBoard loadedLeaderBoard;
        /// <summary>
        /// Index of the player's row within the fetched batch, or -1 while not found. It is used as
        /// an item index for ScrollTo, which matches only while the batch is inserted at 0.
        /// </summary>
        int mineOrder = -1;
        #region SRIA implementation

        protected override void Start()
        {
            base.Start(); // this will initialize the needed fields and create the initial items

            // Requests preFetchedItemsCount scores around the player. Rows appear only once the
            // Google Play callback delivers them.
            StartPreFetching(_Params.preFetchedItemsCount);
        }

        protected override void Update()
        {
            base.Update();
            if (_Fetching)
            {
				return;
			}
        }

        // To have more control over sizes, override this method by setting the default sizes to be returned.
        // This method is called internally whenever a new batch of items must be inserted.
        // The "itemsDesc" parameter should have one value added for each of the "count" items, and the correct size values should be specified describing the sizes of the new items.
        // Properly setting the default (and desired) item sizes will allow you not to have to manually set those sizes
        //  when calling InsertItems (that will invoke this method indirectly) or RefreshAllShownItem (that will invoke it directly)
        // You don't need to call ResetItemsAndResolveSize() from within this method. It's already called wherever it needs to be called internally (which is in ALL methods that insert items).
        protected override void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc)
        {
            base.CollectItemsSizes(changeMode, count, indexIfInsertingOrRemoving, itemsDesc); // called each time the length of the items changes (Insert, Remove, ResetItems)
            if (changeMode == ItemCountChangeMode.REMOVE || count == 0)
                return;
        }

        // This is the most important method of the adapter
        // called internally by the adapter when a new item becomes visible and it doesn't have a views holder. 
        // Actually, the main responsibility of this method is to return a new instance of ViewsHolder.
        // Because some implementations might need additional parameters when creating a view holder, 
        //  the Adapter Items framework is designed so as to allow this, and thus, this method has direct control over the ViewsHolder creation process
        protected override LeaderboardItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new LeaderboardItemViewsHolder();
            // Built from _Params.itemPrefab for this item index.
            instance.Init(_Params.itemPrefab, itemIndex);

            return instance;
        }

        // This is called anytime a previously invisible item become visible, or after it's created, or when anything that requires a refresh happens
        // Here you bind the data from the model to the item's views
        // *For the method's full description check the base implementation
        protected override void UpdateViewsHolder(LeaderboardItemViewsHolder newOrRecycled)
        {
            // ItemIndex indexes _Params.Data directly.
            var model = _Params.Data[newOrRecycled.ItemIndex];
            // Looked up for every bound row, using the same time span and GLOBAL collection as the
            // request.
            var me = loadedLeaderBoard.GetCurrentPlayerScore(_Params.timeSpan, GPCollectionType.GLOBAL);

            // The row is highlighted when its PlayerId equals the current player's.
            newOrRecycled.leaderboardItem.Repaint(model.score, me.PlayerId == model.score.PlayerId);
        }

        #endregion

        /// <summary>
        /// Only stores the value in the params.
        /// </summary>
        public void UpdateCapacity(int newCapacity)
        {
            _Params.totalCapacity = newCapacity;
        }

        /// <summary>
        /// Only the player-centred request is issued, and only until one has succeeded.
        /// </summary>
        void StartPreFetching(int additionalItems)
        {
            _Fetching = true;

            if (!isFetchedPlayerCentered)
            {
                FetchPlayerCenteredRequest(additionalItems);
                return;
            }
        }

        /// <summary>
        /// Appends the batch after the existing data and inserts matching adapter items before
        /// searching for the player's row.
        /// </summary>
        void OnPreFetchingFinished(LeaderboardItemModel[] models)
        {
            int oldCount = _Params.Data.Count;
            _Params.Data.AddRange(models);
            InsertItems(oldCount, models.Length, false, true);
            _Fetching = false;

			for (int i = 0; i < models.Length; i++)
			{
                if(models[i] != null && models[i].score.PlayerId == SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player.playerId)
				{
                    mineOrder = i;
                    break;
				}
			}
            if(mineOrder != -1)
			{
                ScrollTo(mineOrder, 0f);
			}
		}
		#region Request
        void FetchPlayerCenteredRequest(int additionalItems)
		{
            // Subscribing before the request ensures the result is not missed. The handler
            // unsubscribes on its first call.
            GooglePlayManager.ActionScoresListLoaded += GooglePlayManager_ActionScoresListLoaded;
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores(Subscription.SubscriptionSettings.Instance.LeaderboardId, _Params.timeSpan, GPCollectionType.GLOBAL, additionalItems);
        }

        private void GooglePlayManager_ActionScoresListLoaded(GP_LeaderboardResult result)
        {
            // Unsubscribing first means each request handles one callback. A failed result is
            // dropped and no rows are added.
            GooglePlayManager.ActionScoresListLoaded -= GooglePlayManager_ActionScoresListLoaded;

            if (result.IsSucceeded)
            {
                loadedLeaderBoard = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.GetLeaderBoard(Subscription.SubscriptionSettings.Instance.LeaderboardId);

                UnityEngine.Debug.Log("Scores loaded, we can not print score list");
                var scores = loadedLeaderBoard.GetScoresList(_Params.timeSpan);

                // One slot per score keeps indices aligned with scores. Slots whose rank is -1
                // stay null and are dropped before the list takes the batch.
                var items = new LeaderboardItemModel[scores.Count];
                for (var i = 0; i < scores.Count; ++i)
                {
					if (scores[i].Rank == -1)
					{
                        continue;
					}
                    items[i] = new LeaderboardItemModel();
                    items[i].score = scores[i];
                }
                OnPreFetchingFinished(Array.FindAll(items, m => m != null));
                // Set only after success, so a failed load lets a later StartPreFetching request
                // again.
                isFetchedPlayerCentered = true;
            }
        }
        #endregion

        #region Fake Request
        /// <summary>
        /// Simulated request that returns count placeholder scores after 2.4 seconds. The second
        /// constructor argument continues from the data count, so with 10 loaded and count 3 the
        /// values are 10, 11 and 12.
        /// </summary>
        IEnumerator FetchItemModelsFromServer(int count, Action<LeaderboardItemModel[]> onDone)
        {
            yield return new WaitForSeconds(2.4f);
            var results = new LeaderboardItemModel[count];

            for (int i = 0; i < count; ++i)
            {
                results[i] = new LeaderboardItemModel();
                results[i].score = new GPScore(12345, _Params.Data.Count + i, _Params.timeSpan, GPCollectionType.GLOBAL, "Global", "Jake", "Tag");
            }

            onDone(results);
        }

        #endregion
    }
}
