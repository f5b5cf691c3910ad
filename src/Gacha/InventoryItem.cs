/*
 * Draws one inventory item card: the icon, a set of images and texts for each rarity, the item
 * name and the rarity name. Repaint(string) looks the item up by name in the scene item database
 * and passes it to Repaint(item). Repaint(item) hides every rarity group, then shows the one
 * matching the item and tints it if enabled. Empty hides all parts.
 */
using System.Collections.Generic;
using Devdog.General;
using Devdog.InventoryPro;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Gacha
{
    public class InventoryItem : MonoBehaviour
    {
        [SerializeField] private Image icon;
        [SerializeField] private bool useRarityColorOnImages;
        public List<RarityImage> rarityImages;

        [SerializeField] private TextMeshProUGUI name;
        [SerializeField] private TextMeshProUGUI rarityName;
        
        public void Empty()
        {
            if (icon != null)
                icon.gameObject.SetActive(false);
            
            for (var i = 0; i < rarityImages.Count; i++)
                rarityImages[i].SetActive(false);

            if (name != null)
                name.gameObject.SetActive(false);
            
            if (rarityName != null)
                rarityName.gameObject.SetActive(false);
        }

        public void Repaint(InventoryItemBase item)
        {
            // Unlike the labels, the icon has no null check, so it must be assigned.
            icon.gameObject.SetActive(true);
            icon.sprite = item.icon;

            int i;
            for (i = 0; i < rarityImages.Count; i++)
                rarityImages[i].SetActive(false);
            
            // The group is chosen by equality with the item's rarity; if none matches, all groups
            // stay hidden.
            var image = rarityImages.Find(x => x.rarity == item.rarity);
            if (image != null)
            {
                image.SetActive(true);
                if (useRarityColorOnImages)
                    image.SetColor(item.rarity.color);
            }
            
            if (name != null)
            {
                name.gameObject.SetActive(true);
                name.SetText(item.name);
            }

            if (rarityName != null)
            {
                rarityName.gameObject.SetActive(true);
                rarityName.SetText(item.rarity.name);
                rarityName.color = item.rarity.color;
            }
        }
        
        public void Repaint(string id)
        {
            var itemDb = new List<InventoryItemBase>();
            itemDb.AddRange(ItemManager.instance.sceneItemDatabase.items);
            // The id must name an item in the scene database, since Repaint(item) reads the
            // result's icon directly.
            var item = itemDb.Find(x => x.name == id);
            
            Repaint(item);
        }
        
    }
}
