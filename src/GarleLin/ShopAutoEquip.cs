/*
 * At start, if a group has no selection yet, it selects the first purchased item in that group's
 * listed order.
 */
using UnityEngine;
using UnityEngine.Serialization;

using SIS;

namespace GarleLin
{
    public class ShopAutoEquip : MonoBehaviour
    {
        [SerializeField]
        string groupName;

        void Start()
        {
            // Both a missing group entry and an empty selection list count as "nothing selected".
            if (!DBManager.GetAllSelected().ContainsKey(groupName) || DBManager.GetAllSelected()[groupName].Count == 0)
            {
                IAPGroup group = IAPManager.GetInstance().IAPs.Find(g => g.name == groupName);
                foreach (IAPObject item in group.items)
                {
                    Debug.Log("shop-item" + item.id);
                    if (DBManager.isPurchased(item.id))
                    {
                        DBManager.SetToSelected(item.id, true);
                        // Returning after the first match selects one item at most.
                        return;
                    }
                }
            }
        }
    }
}
