/*
 * Grants an upgradeable item as a reward. It finds the item by name in the scene item database and
 * makes one copy under this object. The copy is added to the inventory unless its ID is already
 * held, and otherwise it is destroyed.
 */
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
	public class UpgradeableItemRewarder : MonoBehaviour
	{
		[System.Serializable]
        public class NewItemEvent : UnityEvent<string> { }

        [System.Serializable]
        public class ExperienceEvent : UnityEvent<string, int> { }

        [System.Serializable]
        public class InitEvent : UnityEvent<string> { }

        [SerializeField]
        private ActorItem actorItem;

        public InitEvent OnInit;

        public void AddReward(string id, int amount)
        {
            List<InventoryItemBase> items = new List<InventoryItemBase>();
            items.AddRange(ItemManager.instance.sceneItemDatabase.items);
            // Items are matched by object name. An unknown ID fails at Instantiate, and a match
            // that is not upgradeable fails at the cast.
            var item = (UpgradeableItem)items.Find(x => x.name == id);

            // The copy, not the database entry, is what gets added or destroyed.
            item = Instantiate(item, transform);
            item.currentStackSize = 1;
            
            
            // Added only when no inventory and no player inventory record holds this ID, so a
            // duplicate reward adds nothing and its copy is destroyed.
            var inventoryItemBase = InventoryManager.Find(item.ID, true);
            if(inventoryItemBase == null)
            {
                if (SceneSingleton<PlayerInventoryManager>.instance.Exists(item.ID) == false)
                {
                    InventoryManager.AddItem(item);
                    return;
                }
            }            
            Destroy(item.gameObject);

        }
	}
}
