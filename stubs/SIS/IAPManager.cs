// Stand-in for Simple IAP System's IAPManager and product catalogue: lets the game's scripts run here without the plug-in.
// The catalogue loads from data/sis-products.json (where the plug-in reads its settings asset). Virtual-currency
// purchases are done for real against DBManager; store billing (real money) answers unpaid: such a purchase fails
// unless a test calls MarkPaid for that product first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace SIS
{
    public enum IAPType { consumable, nonConsumable, subscription, consumableVirtual, nonConsumableVirtual, AddFunds }

    [Serializable]
    public class IAPCurrency
    {
        public string name;
        public int amount;
    }

    [Serializable]
    public class IAPRequirement
    {
        public string entry;
        public int target;
        public string labelText;
        public string nextId;
    }

    [Serializable]
    public class IAPObject
    {
        public string id;
        public string title;
        public string description;
        [JsonIgnore] public Sprite icon;
        public IAPType type;
        public string realPrice;
        public List<IAPCurrency> virtualPrice = new List<IAPCurrency>();
        public IAPRequirement req = new IAPRequirement();
    }

    [Serializable]
    public class IAPGroup
    {
        public string name;
        public List<IAPObject> items = new List<IAPObject>();
    }

    public class IAPManager : MonoBehaviour
    {
        class Catalogue
        {
            public List<IAPCurrency> currencies = new List<IAPCurrency>();
            public List<IAPGroup> groups = new List<IAPGroup>();
        }

        public static bool isDebug;
        public static event Action<string> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<string> inventoryRequestFailedEvent;

        static IAPManager instance;

        public List<IAPGroup> IAPs = new List<IAPGroup>();
        public Dictionary<string, IAPObject> IAPObjects = new Dictionary<string, IAPObject>();
        /// <summary>The currencies and their starting amounts, for DBManager.</summary>
        internal List<IAPCurrency> currencies = new List<IAPCurrency>();
        readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>The live manager; made on first use (and again after EngineHost.Reset), loading the catalogue.</summary>
        public static IAPManager GetInstance()
        {
            if (instance == null)
            {
                var go = new GameObject("IAPManager");
                DontDestroyOnLoad(go);
                go.AddComponent<IAPManager>();
            }
            return instance;
        }

        void Awake()
        {
            if (instance != null && instance != this) return;
            instance = this;
            var path = Resources.DataFile("sis-products.json");
            if (!File.Exists(path)) { Debug.LogWarning("IAPManager: data/sis-products.json not found; the catalogue is empty."); return; }
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
            options.Converters.Add(new JsonStringEnumConverter());
            var catalogue = JsonSerializer.Deserialize<Catalogue>(File.ReadAllText(path), options);
            currencies = catalogue.currencies ?? new List<IAPCurrency>();
            foreach (var group in catalogue.groups ?? new List<IAPGroup>())
                foreach (var item in group.items) AddProduct(group.name, item);
        }

        /// <summary>For the host: adds (or replaces) a product in a group of the catalogue, making the group if needed.</summary>
        public static void AddProduct(string groupName, IAPObject product)
        {
            var manager = GetInstance();
            var group = manager.IAPs.Find(g => g.name == groupName);
            if (group == null) { group = new IAPGroup { name = groupName }; manager.IAPs.Add(group); }
            group.items.RemoveAll(o => o.id == product.id);
            group.items.Add(product);
            manager.IAPObjects[product.id] = product;
        }

        /// <summary>For the host (a test's own call): the store takes payment for the next purchase of this
        /// real-money product. Without it, billing answers unpaid and the purchase fails.</summary>
        public static void MarkPaid(string productId) { GetInstance().paid.Add(productId); }

        /// <summary>The product with this id, or null.</summary>
        public static IAPObject GetIAPObject(string id)
        {
            IAPObject obj;
            return id != null && GetInstance().IAPObjects.TryGetValue(id, out obj) ? obj : null;
        }

        public static string GetIAPObjectGroupName(string id)
        {
            var group = GetInstance().IAPs.Find(g => g.items.Any(o => o.id == id));
            return group == null ? null : group.name;
        }

        /// <summary>The ids that follow this product along its req.nextId chain.</summary>
        public static List<string> GetIAPUpgrades(string id)
        {
            var list = new List<string>();
            var obj = GetIAPObject(id);
            while (obj != null && !string.IsNullOrEmpty(obj.req?.nextId) && obj.req.nextId != id && !list.Contains(obj.req.nextId))
            {
                list.Add(obj.req.nextId);
                obj = GetIAPObject(obj.req.nextId);
            }
            return list;
        }

        /// <summary>The first product of the chain (this one, then its upgrades) not yet purchased; the last one if all are.</summary>
        public static string GetNextUpgrade(string id)
        {
            var chain = new List<string> { id };
            chain.AddRange(GetIAPUpgrades(id));
            return chain.FirstOrDefault(c => !DBManager.isPurchased(c)) ?? chain.Last();
        }

        /// <summary>Buys a product: virtual prices are taken from DBManager's funds, real-money ones need MarkPaid.
        /// Raises purchaseSucceededEvent(id) or purchaseFailedEvent(error message) before returning.</summary>
        public static void PurchaseProduct(string productId)
        {
            var obj = GetIAPObject(productId);
            if (obj == null) { Fail("Product not found: " + productId); return; }
            bool isVirtual = obj.type == IAPType.consumableVirtual || obj.type == IAPType.nonConsumableVirtual;
            bool consumable = obj.type == IAPType.consumable || obj.type == IAPType.consumableVirtual || obj.type == IAPType.AddFunds;
            if (!consumable && DBManager.isPurchased(productId)) { Fail("Product already purchased."); return; }
            if (isVirtual)
            {
                if (obj.virtualPrice.Any(p => p.amount > DBManager.GetFunds(p.name))) { Fail("Insufficient funds."); return; }
                foreach (var price in obj.virtualPrice)
                    if (price.amount != 0) DBManager.IncreaseFunds(price.name, -price.amount);
            }
            else if (!GetInstance().paid.Remove(productId))
            {
                Fail("Purchase was cancelled: the store took no payment.");
                return;
            }
            if (!consumable) DBManager.SetPurchase(productId);
            if (isDebug) Debug.Log("IAPManager: purchased " + productId);
            if (purchaseSucceededEvent != null) purchaseSucceededEvent(productId);
        }

        static void Fail(string error)
        {
            if (isDebug) Debug.Log("IAPManager: purchase failed: " + error);
            if (purchaseFailedEvent != null) purchaseFailedEvent(error);
        }
    }
}
