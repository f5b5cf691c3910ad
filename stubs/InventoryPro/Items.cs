// Stand-in for Inventory Pro's items, rarities and item database: lets the game's scripts run here without the
// plug-in.
using System.Linq;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public class InventoryItemBase : MonoBehaviour
    {
        public uint ID;
        /// <summary>The item's name, kept through copies; the GameObject's name when empty.</summary>
        [SerializeField] string itemName;
        public Sprite icon;
        public ItemRarity rarity;
        public uint currentStackSize = 1;

        /// <summary>The collection holding the item, and its slot there.</summary>
        public ItemCollectionBase itemCollection { get; internal set; }
        public uint index { get; internal set; }

        public override string name
        {
            get { return string.IsNullOrEmpty(itemName) ? base.name : itemName; }
            set { itemName = value; }
        }

        /// <summary>Nothing to use on a plain item.</summary>
        public virtual int Use() { return 0; }
    }

    public class EquippableInventoryItem : InventoryItemBase
    {
        public string equipmentType = "";

        /// <summary>An empty slot that takes the item, else a taken one, else null.</summary>
        public EquippableSlot GetBestEquipSlot(CharacterUI characterUI)
        {
            var fits = characterUI.equippableSlots.Where(s => s.Accepts(this)).ToList();
            return fits.FirstOrDefault(s => s.slot.item == null) ?? fits.FirstOrDefault();
        }

        /// <summary>Moves the item into the slot; an item already there goes where this one came from.</summary>
        public bool Equip(EquippableSlot slot)
        {
            if (slot == null || slot.characterUI == null || !slot.Accepts(this)) return false;
            var from = itemCollection;
            var fromIndex = index;
            from?.RemoveItem(fromIndex);
            var old = slot.slot.item;
            if (old != null)
            {
                slot.characterUI.RemoveItem(slot.index);
                if (from != null) from.Place(fromIndex, old, true);
            }
            slot.characterUI.Place(slot.index, this, from != null);
            return true;
        }
    }

    public class ItemRarity : ScriptableObject
    {
        public Color color = Color.white;
    }

    public class ItemDatabase : ScriptableObject
    {
        public InventoryItemBase[] items = new InventoryItemBase[0];
    }

    /// <summary>Holds the scene's item database.</summary>
    public class ItemManager : MonoBehaviour
    {
        public static ItemManager instance { get; private set; }
        public ItemDatabase sceneItemDatabase;

        void Awake() { if (instance == null) instance = this; }
    }
}

// The game's scripts name this namespace in using lines only.
namespace Devdog.General { }
