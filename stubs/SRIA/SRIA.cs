// Stand-in for frame8's ScrollRectItemsAdapter (SRIA): a list adapter that makes a views holder per item from the
// item prefab under the content (every item counts as visible: no recycling), binds it through the subclass,
// and keeps the item scrolled to (ScrollTo) as the one at the viewport's centre.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter
{
    public enum ItemCountChangeMode { RESET, INSERT, REMOVE }

    /// <summary>Sizes of the items (along the scroll axis), default or changed one by one.</summary>
    public class ItemsDescriptor
    {
        readonly Dictionary<int, float> sizes = new Dictionary<int, float>();
        public float defaultSize;
        public int itemsCount;
        public float this[int itemIndex]
        {
            get { return sizes.TryGetValue(itemIndex, out var s) ? s : defaultSize; }
            set { sizes[itemIndex] = value; }
        }
    }

    [Serializable]
    public class BaseParams
    {
        /// <summary>Where the items go; the adapter's own transform when unset.</summary>
        public RectTransform content;
        internal virtual int DataCount { get { return 0; } }
    }

    [Serializable]
    public class BaseParamsWithPrefab : BaseParams
    {
        public RectTransform itemPrefab;
        public float ItemPrefabSize { get { return itemPrefab == null ? 0f : itemPrefab.rect.height; } }
    }

    [Serializable]
    public class BaseParamsWithPrefabAndData<TData> : BaseParamsWithPrefab
    {
        public List<TData> Data = new List<TData>();
        internal override int DataCount { get { return Data.Count; } }
    }

    [Serializable]
    public class BaseParamsWithPrefabAndLazyData<TData> : BaseParamsWithPrefab
    {
        /// <summary>Makes the model of an item the first time it is read.</summary>
        public Func<int, TData> NewModelCreator;
        public LazyList<TData> Data;
        public BaseParamsWithPrefabAndLazyData() { Data = new LazyList<TData>(i => NewModelCreator(i)); }
        internal override int DataCount { get { return Data.Count; } }
    }

    /// <summary>A list whose entries are made on first read.</summary>
    public class LazyList<T>
    {
        readonly Func<int, T> create;
        readonly List<(bool made, T value)> items = new List<(bool, T)>();
        public LazyList(Func<int, T> create) { this.create = create; }
        public int Count { get { return items.Count; } }
        public T this[int index]
        {
            get { if (!items[index].made) items[index] = (true, create(index)); return items[index].value; }
            set { items[index] = (true, value); }
        }
        public void Insert(int index, int count) { for (int i = 0; i < count; i++) items.Insert(index, (false, default(T))); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void InitWithNewCount(int count) { items.Clear(); Insert(0, count); }
    }

    public abstract class AbstractViewsHolder
    {
        public RectTransform root;
        public int ItemIndex;
        public virtual void CollectViews() { }
    }

    public class BaseItemViewsHolder : AbstractViewsHolder
    {
        /// <summary>Makes the item's root from the prefab (the adapter parents it under the content).</summary>
        public void Init(RectTransform rootPrefab, int itemIndex, bool activateRootGameObject = true, bool callCollectViews = true)
        {
            root = (RectTransform)UnityEngine.Object.Instantiate(rootPrefab.gameObject).transform;
            ItemIndex = itemIndex;
            if (activateRootGameObject) root.gameObject.SetActive(true);
            if (callCollectViews) CollectViews();
        }
    }

    public abstract class SRIA<TParams, TItemViewsHolder> : MonoBehaviour
        where TParams : BaseParams, new() where TItemViewsHolder : BaseItemViewsHolder
    {
        [SerializeField] protected TParams _Params;
        protected List<TItemViewsHolder> _VisibleItems = new List<TItemViewsHolder>();
        protected int _VisibleItemsCount;
        readonly ItemsDescriptor itemsDesc = new ItemsDescriptor();
        int scrolledTo;

        /// <summary>Raised with the normalized scroll position (0 at the first item, 1 at the last).</summary>
        public event Action<float> ScrollPositionChanged;

        protected virtual void Awake() { if (_Params == null) _Params = new TParams(); }

        /// <summary>Makes the items the parameters' data holds.</summary>
        protected virtual void Start() { ResetItems(_Params.DataCount); }
        protected virtual void Update() { }
        protected virtual void OnDestroy() { }

        protected abstract TItemViewsHolder CreateViewsHolder(int itemIndex);
        protected abstract void UpdateViewsHolder(TItemViewsHolder newOrRecycled);
        protected virtual void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc)
        {
            itemsDesc.defaultSize = _Params is BaseParamsWithPrefab p ? p.ItemPrefabSize : 0f;
        }

        public int GetItemsCount() { return _VisibleItems.Count; }

        public void ResetItems(int itemsCount, bool contentPanEndEdgeStationary = false, bool keepVelocity = false)
        {
            foreach (var vh in _VisibleItems) if (vh.root != null) Destroy(vh.root.gameObject);
            _VisibleItems.Clear();
            CollectItemsSizes(ItemCountChangeMode.RESET, itemsCount, -1, itemsDesc);
            Add(0, itemsCount);
        }

        public void InsertItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false, bool keepVelocity = false)
        {
            CollectItemsSizes(ItemCountChangeMode.INSERT, itemsCount, index, itemsDesc);
            Add(index, itemsCount);
        }

        public void RemoveItems(int index, int itemsCount, bool contentPanEndEdgeStationary = false, bool keepVelocity = false)
        {
            CollectItemsSizes(ItemCountChangeMode.REMOVE, itemsCount, index, itemsDesc);
            for (int i = 0; i < itemsCount && index < _VisibleItems.Count; i++)
            {
                if (_VisibleItems[index].root != null) Destroy(_VisibleItems[index].root.gameObject);
                _VisibleItems.RemoveAt(index);
            }
            Rebind(index);
        }

        void Add(int index, int count)
        {
            var content = _Params.content != null ? _Params.content : (RectTransform)transform;
            for (int i = index; i < index + count; i++)
            {
                var vh = CreateViewsHolder(i);
                vh.root.SetParent(content, false);
                vh.root.SetSiblingIndex(i);
                _VisibleItems.Insert(i, vh);
            }
            Rebind(index);
        }

        void Rebind(int from)
        {
            _VisibleItemsCount = _VisibleItems.Count;
            itemsDesc.itemsCount = _VisibleItems.Count;
            for (int i = from; i < _VisibleItems.Count; i++) { _VisibleItems[i].ItemIndex = i; UpdateViewsHolder(_VisibleItems[i]); }
        }

        /// <summary>Brings the item (clamped to the list) to the viewport and raises ScrollPositionChanged.</summary>
        public void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            scrolledTo = Mathf.Clamp(itemIndex, 0, Math.Max(0, _VisibleItems.Count - 1));
            ScrollPositionChanged?.Invoke(_VisibleItems.Count <= 1 ? 0f : (float)scrolledTo / (_VisibleItems.Count - 1));
        }

        /// <summary>The item last scrolled to (null for an empty list); distance is 0 as it sits at the point.</summary>
        public TItemViewsHolder GetViewsHolderOfClosestItemToViewportPoint(float viewportPoint01, float itemPoint01, out float distance)
        {
            distance = 0f;
            return _VisibleItems.Count == 0 ? null : _VisibleItems[Mathf.Clamp(scrolledTo, 0, _VisibleItems.Count - 1)];
        }

        public TItemViewsHolder GetItemViewsHolderIfVisible(RectTransform withRoot) { return _VisibleItems.Find(vh => vh.root == withRoot); }

        public void RequestChangeItemSizeAndUpdateLayout(TItemViewsHolder withViewsHolder, float requestedSize, bool itemEndEdgeStationary = false, bool computeVisibility = true)
        {
            itemsDesc[withViewsHolder.ItemIndex] = requestedSize;
            withViewsHolder.root.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, requestedSize);
        }
    }

    /// <summary>Snaps the list to an item once the player lets go of a drag; the host plays that with Snap.</summary>
    public class Snapper8 : MonoBehaviour
    {
        public event Action SnappingStarted;
        public event Action SnappingEndedOrCancelled;
    }
}
