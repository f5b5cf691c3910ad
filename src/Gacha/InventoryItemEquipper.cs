/*
 * Equips the item in the given slot onto the current player's character UI, using the slot the
 * item reports as best. It logs and returns when there is none.
 */
using Devdog.General;
using Devdog.InventoryPro;
using plyGame;
using UnityEngine;
using UnityEngine.UI;

namespace Gacha
{
    public class InventoryItemEquipper : MonoBehaviour
    {
        public UpgradeableItemCollectionSlot itemSlot;

        public void Equip()
        {
            // The slot's item must be an EquippableInventoryItem for this cast.
            var item = (EquippableInventoryItem)itemSlot.item;
            var bestEquipSlot = item.GetBestEquipSlot(SceneSingleton<PlayerInventoryManager>.instance.GetCurrent().characterUI);
            
            if (bestEquipSlot == null)
            {
                Debug.Log("Best-equip-slot is null");
                return;
            }
            
            Debug.Log("Equip");
                
            item.Equip(bestEquipSlot);
        }
    }
}
