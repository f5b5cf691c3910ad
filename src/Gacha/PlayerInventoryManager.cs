/*
 * Scene-wide registry of player inventories. It switches the current player by index, finds a
 * character UI by collection name, and checks whether any character UI holds an item id.
 */
using System.Collections.Generic;
using Devdog.General;
using Devdog.InventoryPro;
using plyGame;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class PlayerInventoryManager : SceneSingleton<PlayerInventoryManager>
    {
        [SerializeField] private List<InventoryPlayer> playerInventories;
        [SerializeField] private int current;
        
        /// <summary>
        /// InventoryPlayerManager is told first, and only then is the index recorded for
        /// GetCurrent; an out-of-range index throws before either step.
        /// </summary>
        public void Switch(int index)
        {
            InventoryPlayerManager.instance.SetPlayerAsCurrentPlayer(playerInventories[index]);
            current = index;
        }

        public bool Exists(uint itemId)
        {
            foreach (var inv in playerInventories)
            {
                var item = inv.characterUI.Find(itemId);
                if (item != null) return true;
            }

            return false;
        }
        
        public CharacterUI GetCharacterUI(string id)
        {
            foreach (var inv in playerInventories)
            {
                if (inv.characterUI.collectionName == id)
                    return inv.characterUI;
            }

            // Returns null when no collectionName matches.
            return null;
        }

        public InventoryPlayer GetCurrent()
        {
            return playerInventories[current];
        }
    }
}
