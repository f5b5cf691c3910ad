// Stand-in for Inventory Pro's item collections (inventories, character equipment, slots, saving to PlayerPrefs):
// lets the game's scripts run here without the plug-in. Items are added, removed, counted, found and equipped
// for real.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public delegate void AddedItem(IEnumerable<InventoryItemBase> items, uint amount, bool cameFromCollection);
    public delegate void RemovedItem(InventoryItemBase item, uint itemID, uint slot, uint amount);

    /// <summary>A row of slots, each holding one item (a stack of currentStackSize) or none.</summary>
    public class ItemCollectionBase : MonoBehaviour
    {
        internal static readonly List<ItemCollectionBase> live = new List<ItemCollectionBase>();

        public string collectionName;
        public uint initialCollectionSize = 10;
        InventoryItemBase[] slots = new InventoryItemBase[0];

        public event AddedItem OnAddedItem;
        public event RemovedItem OnRemovedItem;

        protected virtual void Awake() { live.Add(this); }
        protected virtual void OnDestroy() { live.Remove(this); }

        protected virtual uint SlotCount { get { return initialCollectionSize; } }

        /// <summary>The slots' items, null where a slot is empty.</summary>
        public InventoryItemBase[] items
        {
            get
            {
                if (slots.Length != SlotCount) System.Array.Resize(ref slots, (int)SlotCount);
                return slots;
            }
        }

        public InventoryItemBase Find(uint itemID) { return items.FirstOrDefault(i => i != null && i.ID == itemID); }

        /// <summary>Puts the item in the first empty slot; false when the collection is full.</summary>
        public bool AddItem(InventoryItemBase item)
        {
            int free = System.Array.IndexOf(items, null);
            if (free < 0) return false;
            item.itemCollection?.RemoveItem(item.index);
            Place((uint)free, item, false);
            return true;
        }

        public bool RemoveItem(uint slot)
        {
            var item = slot < items.Length ? items[slot] : null;
            if (item == null) return false;
            items[slot] = null;
            item.itemCollection = null;
            OnRemovedItem?.Invoke(item, item.ID, slot, item.currentStackSize);
            Repaint(slot);
            return true;
        }

        internal void Place(uint slot, InventoryItemBase item, bool cameFromCollection)
        {
            items[slot] = item;
            item.itemCollection = this;
            item.index = slot;
            item.transform.SetParent(transform, false);
            OnAddedItem?.Invoke(new[] { item }, item.currentStackSize, cameFromCollection);
            Repaint(slot);
        }

        void Repaint(uint slot)
        {
            foreach (var view in GetComponentsInChildren<ItemCollectionSlotUI>(true))
                if (view.itemCollection == this && view.index == slot) view.Repaint();
        }
    }

    /// <summary>An inventory window; InventoryManager puts loot in these.</summary>
    public class InventoryUI : ItemCollectionBase { }

    /// <summary>A character's equipment: one slot for each EquippableSlot among its children, in order.</summary>
    public class CharacterUI : ItemCollectionBase
    {
        public EquippableSlot[] equippableSlots
        {
            get
            {
                var found = GetComponentsInChildren<EquippableSlot>(true);
                for (int i = 0; i < found.Length; i++) found[i].Bind(this, (uint)i);
                return found;
            }
        }

        protected override uint SlotCount { get { return (uint)GetComponentsInChildren<EquippableSlot>(true).Length; } }
    }

    /// <summary>A view of one slot of a collection.</summary>
    public class ItemCollectionSlotUI : MonoBehaviour
    {
        public ItemCollectionBase itemCollection;
        public uint index;
        protected bool useCustomUpdate = true;

        public InventoryItemBase item
        {
            get { return itemCollection != null && index < itemCollection.items.Length ? itemCollection.items[index] : null; }
        }

        protected virtual void Awake() { }
        public virtual void Repaint() { }
        public virtual void TriggerContextMenu() { }
    }

    /// <summary>An equipment slot of a CharacterUI; takes the listed equipment types, or any when none are listed.</summary>
    public class EquippableSlot : MonoBehaviour
    {
        public List<string> equipmentTypes = new List<string>();
        CharacterUI owner;
        public uint index { get; private set; }

        /// <summary>The CharacterUI above the slot, which numbers its slots.</summary>
        public CharacterUI characterUI
        {
            get
            {
                var ui = owner == null ? GetComponentInParent<CharacterUI>() : null;
                if (ui != null) _ = ui.equippableSlots;
                return owner;
            }
        }

        public ItemCollectionSlotUI slot
        {
            get { return GetComponent<ItemCollectionSlotUI>() ?? gameObject.AddComponent<ItemCollectionSlotUI>(); }
        }

        public bool Accepts(EquippableInventoryItem item)
        {
            return equipmentTypes.Count == 0 || equipmentTypes.Contains(item.equipmentType);
        }

        internal void Bind(CharacterUI ui, uint i)
        {
            owner = ui;
            index = i;
            slot.itemCollection = ui;
            slot.index = i;
        }
    }

    /// <summary>A player: the character equipment it wears.</summary>
    public class InventoryPlayer : MonoBehaviour
    {
        public CharacterUI characterUI;
    }

    public class InventoryPlayerManager : MonoBehaviour
    {
        static InventoryPlayerManager current;
        public InventoryPlayer currentPlayer { get; private set; }

        public static InventoryPlayerManager instance
        {
            get
            {
                if (current == null) current = new GameObject("InventoryPlayerManager").AddComponent<InventoryPlayerManager>();
                return current;
            }
        }

        void Awake() { if (current == null) current = this; }

        public void SetPlayerAsCurrentPlayer(InventoryPlayer player) { currentPlayer = player; }
    }

    /// <summary>Keeps a collection's items (slot, ID, stack) in PlayerPrefs; Load rebuilds them from the item database.</summary>
    public class PlayerPrefsCollectionSaverLoader : MonoBehaviour
    {
        public ItemCollectionBase collection;
        /// <summary>PlayerPrefs key; the collection's name when empty.</summary>
        public string saveName;

        string Key { get { return "InventoryPro." + (string.IsNullOrEmpty(saveName) ? collection.collectionName : saveName); } }

        public void Save()
        {
            var entries = collection.items.Where(i => i != null).Select(i => i.index + ":" + i.ID + ":" + i.currentStackSize);
            PlayerPrefs.SetString(Key, string.Join(";", entries));
            PlayerPrefs.Save();
        }

        public void Load()
        {
            if (!PlayerPrefs.HasKey(Key)) return;
            for (uint s = 0; s < collection.items.Length; s++)
            {
                var old = collection.items[s];
                if (old != null && collection.RemoveItem(s)) Destroy(old.gameObject);
            }
            foreach (var entry in PlayerPrefs.GetString(Key).Split(';').Where(e => e != ""))
            {
                var parts = entry.Split(':').Select(uint.Parse).ToArray();
                var source = ItemManager.instance.sceneItemDatabase.items.FirstOrDefault(i => i != null && i.ID == parts[1]);
                if (source == null || parts[0] >= collection.items.Length) continue;
                var item = Instantiate(source);
                item.currentStackSize = parts[2];
                collection.Place(parts[0], item, false);
            }
        }
    }

    /// <summary>Routes loot to the inventories (InventoryUI) in the scene.</summary>
    public static class InventoryManager
    {
        public static bool AddItem(InventoryItemBase item)
        {
            foreach (var inventory in ItemCollectionBase.live.OfType<InventoryUI>().ToList())
                if (inventory.AddItem(item)) return true;
            return false;
        }

        /// <summary>The first item with the ID in any inventory. There are no banks here, so checkBank changes nothing.</summary>
        public static InventoryItemBase Find(uint itemID, bool checkBank)
        {
            return ItemCollectionBase.live.OfType<InventoryUI>().Select(c => c.Find(itemID)).FirstOrDefault(i => i != null);
        }
    }
}
