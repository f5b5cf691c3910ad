/*
 * Groups the images and texts that belong to one item rarity, so an item card can show, hide or
 * tint them together.
 */
using System.Collections.Generic;
using Devdog.InventoryPro;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Gacha
{
    [System.Serializable]
    public class RarityImage
    {
        public ItemRarity rarity;
        public List<Image> images;
        public List<TextMeshProUGUI> texts;

        /// <summary>
        /// Applies one visibility state to both lists, so all images and texts of a rarity are
        /// shown or hidden together.
        /// </summary>
        public void SetActive(bool active)
        {
            foreach (var img in images)
                img.gameObject.SetActive(active);
            
            foreach (var text in texts)
                text.gameObject.SetActive(active);
        }
        
        public void SetColor(Color c)
        {
            foreach (var img in images)
                img.color = c;
            
            foreach (var text in texts)
                text.color = c;
        }
    }
}
