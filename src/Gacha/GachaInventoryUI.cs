using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// Sits beside the collection's InventoryUI and holds the context menu its slots open.
    /// </summary>
    public class GachaInventoryUI : MonoBehaviour
    {
        public InventoryItemContextMenu contextMenu;
    }
}
