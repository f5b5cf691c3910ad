/*
 * Shows one rarity line of a gacha machine's odds, where Init hands the chance text and the
 * rarity's name to a formatted text entry, chance first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Devdog.InventoryPro;

namespace Gacha
{
	public class GachaRarityRow : MonoBehaviour
	{
        [SerializeField]
        private TextMeshProUGUI rarityName;
        [SerializeField]
        private TextMeshProUGUI chanceText;
        [SerializeField]
        private Image image;
        [SerializeField]
        private GarleLin.FormattedText entry;

        public void Init(ItemRarity rarity, string chance)
        {
            entry.SetText(chance, rarity.name);
        }
	}
}
