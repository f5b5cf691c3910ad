// Stand-in for Simple IAP System's ShopManager and IAPItem (a shop row): lets the game's scripts run here without the plug-in.
// The scene (the host) places the ShopManager and its IAPItem rows; a row fills its texts from the catalogue when it wakes.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SIS
{
    public class ShopManager : MonoBehaviour
    {
        static ShopManager instance;

        void Awake() { instance = this; }

        /// <summary>The shop placed in the scene, or null.</summary>
        public static ShopManager GetInstance() { return instance == null ? null : instance; }

        /// <summary>The shop's row for a product (active or not), or null; null too when no shop is placed.</summary>
        public static IAPItem GetIAPItem(string id)
        {
            if (instance == null || id == null) return null;
            return instance.GetComponentsInChildren<IAPItem>(true).Concat(FindObjectsOfType<IAPItem>())
                .FirstOrDefault(item => item.productId == id);
        }
    }

    public class IAPItem : MonoBehaviour
    {
        public string productId;
        public Text title;
        public Text description;
        public Image icon;
        public IAPType type;

        /// <summary>Whether the row shows as selected (set through IsSelected).</summary>
        public bool selected { get; private set; }

        void Awake()
        {
            var obj = IAPManager.GetIAPObject(productId);
            if (obj != null) Init(obj);
        }

        /// <summary>Fills the row from a catalogue product.</summary>
        public void Init(IAPObject obj)
        {
            productId = obj.id;
            type = obj.type;
            if (title != null) title.text = obj.title;
            if (description != null) description.text = obj.description;
            if (icon != null) icon.sprite = obj.icon;
        }

        public void IsSelected(bool thisSelect) { selected = thisSelect; }

        public void Purchase() { IAPManager.PurchaseProduct(productId); }
    }
}
