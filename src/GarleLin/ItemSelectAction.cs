/*
 * Marks a purchased product as selected and broadcasts "ITEM_SELECTED" for ItemSelectedListener.
 * Products not yet purchased are ignored silently.
 */
using UnityEngine;
using SIS;
using UnityEngine.Serialization;
using com.ootii.Messages;

namespace GarleLin
{
    public class ItemSelectAction : MonoBehaviour
    {
        string productId;

        [SerializeField]
        bool isSingle = false;

        public void SetProductId(string productId)
        {
            this.productId = productId;
        }

        public void Select()
        {
            Select(productId);
        }

        public void Select(string productId)
        {
            if (!DBManager.isPurchased(productId))
            {
                return;
            }

            DBManager.SetToSelected(productId, isSingle);
            MessageDispatcher.SendMessage(this, "ITEM_SELECTED", productId, 0);
        }
    }
}
