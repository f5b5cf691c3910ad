using Devdog.InventoryPro;
using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// A gacha machine's table of drops of one rarity.
    /// </summary>
    public class GachaDropTable : ScriptableObject
    {
        public ItemRarity rarity;
    }
}
