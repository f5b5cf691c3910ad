/*
 * Maps an item id to its pack product for the configured pack size and raises OnItemPackLoaded
 * with that product's id.
 */
using UnityEngine;
using SIS;
using UnityEngine.Events;

namespace GarleLin
{
    public class ItemPackLoader : MonoBehaviour
    {
        [System.Serializable]
        public class ItemPackLoaded : UnityEvent<string> { }

        [SerializeField]
        private int packAmount;

        public ItemPackLoaded OnItemPackLoaded;

        public void SetItemId(string itemId)
        {
            IAPObject pack = GetItemObjectPack(itemId);
            /* get the item object pack data */
            if (OnItemPackLoaded != null)
            {
                OnItemPackLoaded.Invoke(pack.id);
            }
        }

        protected IAPObject GetItemObjectPack(string itemId)
        {
            // Builds ids such as "potion_5" from item "potion" and packAmount 5, which is the
            // underscore form that WorldVariableLink.Init splits on.
            string productId = itemId + "_" + packAmount.ToString();
            return IAPManager.GetIAPObject(productId);
        }
    }
}
