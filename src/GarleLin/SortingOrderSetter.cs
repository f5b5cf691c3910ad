/*
 * Writes a sorting order to the required Canvas on this object: either a passed value, the
 * inspector value, or 0 to clear it.
 */
using UnityEngine;

namespace GarleLin
{
    [RequireComponent(typeof(Canvas))]
    public class SortingOrderSetter : MonoBehaviour
    {
        [SerializeField] private int sortingOrder;

        public void SetSortingOrder(int order)
        {
            GetComponent<Canvas>().sortingOrder = order;
        }

        public void SetSortingOrder()
        {
            SetSortingOrder(sortingOrder);
        }

        public void ClearSortingOrder()
        {
            SetSortingOrder(0);
        }
    }
}
