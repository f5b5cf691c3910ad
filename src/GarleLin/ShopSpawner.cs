/*
 * Builds the shop list for one IAP group found by name in IAPManager, spawning one pooled row per
 * product and mapping product ids to rows in IAPItems. A product with upgrades shares its row
 * under the base id and each upgrade id, and the row shows the next upgrade when one exists.
 * Despawn returns the rows and clears the map, and it has to run before Spawn runs again, because
 * the same id cannot be added twice.
 */
using EasyEditor;
using PathologicalGames;
using SIS;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ShopSpawner : MonoBehaviour
    {
        [SerializeField] private string groupName;
        [SerializeField] private SpawnPool pool;
        [SerializeField] private Transform itemPrefab;
        [SerializeField] private bool spawnAtStart;

        [SerializeField] private bool ignorePacks;

        public UnityEvent OnSpawnComplete;

        public Dictionary<string, ShopItem> IAPItems = new Dictionary<string, ShopItem>();

        public string GroupName
        {
            get { return groupName; }
        }
        private void Start()
        {
            if (spawnAtStart)
            {
                Spawn();
            }

        }

        /// <summary>
        /// Returns each row to the pool once, though several upgrade ids can point to the same row.
        /// </summary>
        public void Despawn()
        {
            foreach (ShopItem shopItem in new HashSet<ShopItem>(IAPItems.Values))
            {
                pool.Despawn(shopItem.transform);
            }

            IAPItems.Clear();
        }

        [Inspector]
        private void DebugSpawn()
        {
            Spawn();
        }
        

        public void Spawn()
        {
            IAPGroup currentGroup = IAPManager.GetInstance().IAPs.Find(delegate (IAPGroup g)
            {
                return g.name == groupName;
            });
            if (currentGroup == null)
            {
                Debug.Log("group name: " + groupName + " does not exist!");
                return;
            }

            for (int i = 0; i < currentGroup.items.Count; i++)
            {
                IAPObject item = currentGroup.items[i];
                if (ignorePacks)
                {
                    // Removing non-digits leaves only the id's digits, so any id that contains a
                    // digit is skipped; for example, "coins100" is skipped and "sword" is spawned.
                    string numValue = Regex.Replace(item.id, @"\D", string.Empty);
                    if(numValue != string.Empty)
                    {
                        continue;
                    }
                }

                Transform trans = pool.Spawn(this.itemPrefab);
                // Passing false keeps the prefab's local layout instead of preserving its world
                // position under the new parent.
                trans.SetParent(base.transform, false);

                ShopItem shopItem = GetShopItem(trans);
                // If neither the prefab nor any of its children has a ShopItem, the spawned row
                // stays in place but is never mapped.
                if (shopItem == null)
                {
                    continue;
                }



                // Dictionary.Add throws on an id that is already mapped.
                IAPItems.Add(item.id, shopItem);

                List<string> upgrade = IAPManager.GetIAPUpgrades(item.id);
                if (upgrade != null && upgrade.Count > 0)
                {
                    int j;

                    for (j = 0; j < upgrade.Count; j++)
                    {
                        IAPItems.Add(upgrade[j], shopItem);
                    }

                    string nextUpgrage = IAPManager.GetNextUpgrade(item.id);
                    Debug.Log("ShopSpawner | currrent upgrade: " + nextUpgrage + " | isPurchased: " + DBManager.isPurchased(nextUpgrage));
                    if (!string.IsNullOrEmpty(nextUpgrage))
                    {
                        // The row is filled with the upgrade that GetNextUpgrade names, not the
                        // base product; an empty result keeps the base product.
                        item = IAPManager.GetIAPObject(nextUpgrage);
                    }
                }


                shopItem.Init(item);
            }

            if (OnSpawnComplete != null)
            {
                OnSpawnComplete.Invoke();
            }
        }

        protected ShopItem GetShopItem(Transform t)
        {
            ShopItem res = t.GetComponent<ShopItem>();
            if(res != null)
            {
                return res;
            }

            // Falls back to the children for prefabs whose ShopItem sits below the pooled root.
            return t.GetComponentInChildren<ShopItem>();
            
        }

        public ShopItem GetShopItem(string productId)
        {
            // Upgrade ids resolve to the same row as their base id, and an unmapped id throws
            // KeyNotFoundException.
            return IAPItems[productId];
        }

        
    }
}
