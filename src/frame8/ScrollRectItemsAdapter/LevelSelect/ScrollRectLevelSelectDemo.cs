using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.ScrollRectItemsAdapter.Util;
using frame8.ScrollRectItemsAdapter.Util.Drawer;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace frame8.ScrollRectItemsAdapter.LevelSelect
{
    /// <summary>
    /// <para>One of the 2 core components of the system. It's a concrete implementation of <see cref="SRIA{TParams, TItemViewsHolder}"/>.</para>
    /// <para>It is responsible for the following:</para>
    /// <para>1. Specifying the concrete classes this adapter will work with (using TParams and TItemViewsHolder generics);</para>
    /// <para>2. Creating views (which could also recycle)</para>
    /// <para>3. Binding data to views</para>
    /// </summary>
    public class ScrollRectLevelSelect : SRIA<LevelSelectParams, LevelSelectViewsHolder>, ExpandCollapseOnClick.ISizeChangesHandler
    {
	    [SerializeField] public string groupName;

        protected override void Start()
        {                
            // have to initialize this before base.Start() because the latter will initialize the 
            // count, which will eventually call our overriden CreateNewModelFunction
            _Params.NewModelCreator = (index)=> CreateNewModel(index); 

            // base.Start() MUST ALWAYS be called LAST; it's when the first and initial Refresh() is fired
            base.Start();
        }

        // hides the selection highlight of every visible item except the middle one
        protected override void Update()
        {
            base.Update();

            if (this._VisibleItemsCount == 0)
                return;
            
            // With 5 visible items the middle is index 2. Only alpha 0 is set here, so the middle
            // item keeps whatever alpha it had; alpha 1 is set in SnapperEventDispatcher when
            // snapping ends.
            int midIndex = _VisibleItemsCount / 2;
            LevelSelectViewsHolder midItem = _VisibleItems[midIndex];
            for (int i = 0; i < _VisibleItemsCount; i++)
            {
                if (i != midIndex)
                    _VisibleItems[i].selectedCanvasGroup.alpha = 0;
            }
        }

        protected override void OnDestroy()
        {
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override LevelSelectViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new LevelSelectViewsHolder();
            instance.Init(_Params.itemPrefab, itemIndex, true, true);
			// Only expandable items route size requests back to this adapter.
			if (this._Params.itemsAreExpandable)
			{
				instance.expandCollapseComponent.sizeChangesHandler = this;
			}
			return instance;
        }



        /// <summary>
        /// This implementation actually updates the given views holder with the data given by the index it holds (<see cref="BaseItemViewsHolder.ItemIndex"/>)
        /// </summary>
        /// <param name="newOrRecycled"></param>
        protected override void UpdateViewsHolder(LevelSelectViewsHolder newOrRecycled)
        {    
            newOrRecycled.UpdateViews(_Params);
        }

		bool ExpandCollapseOnClick.ISizeChangesHandler.HandleSizeChangeRequest(RectTransform rt, float newSize)
		{
			// Returns false for an item that isn't visible, so no size change happens for it.
			var viewsHolder = GetItemViewsHolderIfVisible(rt);
			if (viewsHolder != null)
			{
				// The freeze-edge choice is read from the drawer panel singleton, which must exist
				// in the scene.
				RequestChangeItemSizeAndUpdateLayout(viewsHolder, newSize, DrawerCommandPanel.Instance.freezeItemEndEdgeToggle.isOn, true);
				return true;
			}

			return false;
		}

		public void OnExpandedStateChanged(RectTransform rt, bool expanded)
		{
			var viewsHolder = GetItemViewsHolderIfVisible(rt);
			if (viewsHolder != null)
				_Params.Data[viewsHolder.ItemIndex].expanded = expanded;
		}

		public void AddLevelGroup() {
			// Adds one item per level in the group named by groupName; each new item is built
			// through CreateNewModel.
			var groupAmount = MadLevelManager.MadLevelConfiguration.GetActive().FindGroupByName(groupName).GetLevels().Count;
			Debug.Log("group-count" + groupAmount);
			for(var i = 0; i < groupAmount; i++)
			{
				this.OnAddItemRequested(true);
			}
		}
			

		public void OnAddItemRequested(bool atEnd)
		{
			// Data must change before InsertItems so the adapter sees the new count when it builds
			// views.
			int index = atEnd ? _Params.Data.Count : 0;
			_Params.Data.Insert(index, 1); // inserts 1 item at index
			InsertItems(index, 1, false, false); // this will cause items to be created
		}

		public void OnRemoveItemRequested(bool fromEnd)
		{
			// Does nothing on an empty list.
			if (_Params.Data.Count == 0)
				return;
			int index = fromEnd ? (_Params.Data.Count - 1) : 0;
			_Params.Data.RemoveAt(index); // removes the item at index
			RemoveItems(index, 1, DrawerCommandPanel.Instance.freezeContentEndEdgeToggle.isOn, false);
		}

		private void OnItemCountChangeRequested(int newCount)
		{
			_Params.Data.InitWithNewCount(newCount);
			ResetItems(_Params.Data.Count, DrawerCommandPanel.Instance.freezeContentEndEdgeToggle.isOn, false);
		}

		private LevelSelectModel CreateNewModel(int index)
		{
			// The group is looked up again for every model; the item index is used as the level
			// index inside that group.
			var group = MadLevelManager.MadLevelConfiguration.GetActive().FindGroupByName(groupName);
			var levelId = group.id;
			
			var model = new LevelSelectModel { levelIndex = index, levelGroup = levelId, configuration = MadLevelManager.MadLevelConfiguration.GetActive(), nonExpandedSize = _Params.ItemPrefabSize };
        	return model;
        }


    }

    /// <summary>
    /// <para>Class for holding all data needed to represent (visualize) a single item</para>
    /// 
    /// <para>Instances of this class are managed (via the <see cref="LevelSelectParams.NewModelCreator"/> delegate) (see their creation and initialization in <see cref="ScrollRectLevelSelect.CreateNewModel(int)"/>, updated (in <see cref="ScrollRectLevelSelect.UpdateViewsHolder(LevelSelectViewsHolder)"/>) just like any other data.</para>
    /// <para>Basically, any reading/writing operations needed for the view holder this is bound to, will happen through returning or accepting an instance of this class</para>
    /// </summary>
    public class LevelSelectModel
    {
		public int levelIndex;
		public int levelGroup;
		public MadLevelManager.MadLevelConfiguration configuration;

        public bool expanded;
        public float nonExpandedSize;
    }

    public class LevelSelectViewsHolder : BaseItemViewsHolder
    {
		public GarleLin.LevelSelect.LevelIcon levelIcon;
		public ExpandCollapseOnClick expandCollapseComponent;

		public CanvasGroup selectedCanvasGroup;
        public override void CollectViews()
        {
            base.CollectViews();

			// The item prefab root must carry a LevelIcon. The CanvasGroup is the first one found,
			// which may be on the root itself.
			levelIcon = root.GetComponent<GarleLin.LevelSelect.LevelIcon>();
			expandCollapseComponent = root.GetComponent<ExpandCollapseOnClick>();
			selectedCanvasGroup = root.GetComponentInChildren<CanvasGroup>();
			if (selectedCanvasGroup == null)
				Debug.Log("canvas group is null");
        }     

        public void UpdateViews(LevelSelectParams p)
        {
            var model = p.Data[ItemIndex];

			levelIcon.Init(model.configuration, model.levelIndex, model.levelGroup);
			levelIcon.Repaint();

			// The expand component is optional, so it is null-checked with Unity's bool
			// conversion.
			if (expandCollapseComponent)
			{
				expandCollapseComponent.expanded = model.expanded;
				expandCollapseComponent.nonExpandedSize = model.nonExpandedSize;
			}
		}
    }

    /// <summary>
    /// Parameters that are to be passed directly to the adapter (most likely via inspector), created as a new class so that it's also
    /// serializable (which is needed to be displayed in the inspector). After this class, we'll add our concrete 
    /// <see cref="ScrollRectLevelSelect" /> in the inspector, which will further display this class's contents in the editor.
    /// </summary>
    [Serializable]
    public class LevelSelectParams : BaseParamsWithPrefabAndLazyData<LevelSelectModel>
    {
        public bool itemsAreExpandable = false;
        public LevelSelectParams() : base() { }
    }
}
