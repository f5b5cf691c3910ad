/*
 * Builds a gacha machine's odds list by looking the machine up by ID and spawning one rarity row
 * for each drop table.
 */
using Devdog.InventoryPro;
using UnityEngine;

namespace Gacha
{
    public class GachaRarityRowSpawner : MonoBehaviour
    {
        [SerializeField]
        private GachaRarityRow prefab;
        [SerializeField]
        private RectTransform viewport;

        public void Init(string id)
        {
            GachaMachineData data = SceneSingleton<GachaMachineManager>.instance.GetGachaMachine(id);
            var dropTables = data.dropTables;
            for (int i = 0; i < dropTables.Count; i++)
            {
                // Earlier rows are not cleared, so a second Init adds a second set.
                GachaRarityRow row = Instantiate(prefab, viewport);
                row.Init(dropTables[i].dropTable.rarity, dropTables[i].chance);
            }
        }
    }
}
