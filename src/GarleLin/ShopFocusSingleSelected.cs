/*
 * Focuses the shop row for the first selected product in the spawner's group. It looks up the
 * group's selection list in DBManager and returns quietly when the group has no entry, a null list
 * or an empty list.
 */
using SIS;
using UnityEngine;

namespace GarleLin
{
    public class ShopFocusSingleSelected : MonoBehaviour
    {
        [SerializeField] private ShopSpawner spawner;

        public void Focus()
        {
            string groupName = spawner.GroupName;
            if (!DBManager.GetAllSelected().ContainsKey(groupName))
                return;

            if (DBManager.GetAllSelected()[groupName] == null || DBManager.GetAllSelected()[groupName].Count == 0)
                return;

            string current = DBManager.GetAllSelected()[groupName][0];
            ShopItem item = spawner.GetShopItem(current);

            item.GetComponent<ShopItemFocus>().Focus();
        }
    }
}
