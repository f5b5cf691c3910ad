/*
 * Remembers one product id under a single PlayerPrefs key that every instance shares. On Load it
 * raises OnShopItemLoaded with the stored id; an empty or never-saved value is only logged and
 * raises nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ShopItemActiveCache : MonoBehaviour
    {

        [SerializeField] private bool isLoadAtStart;

        [Serializable]
        public class CachedShopItemLoadedEvent : UnityEvent<string>
        {
        }

        public CachedShopItemLoadedEvent OnShopItemLoaded;

        protected string productId;

        private void Awake() {

        }

        private void Start()
        {
            if (isLoadAtStart)
            {
                Load();
            }
        }

        private void OnEnable() {
           
        }

        public void SetProductId(string productId)
        {
            this.productId = productId;
        }

        public void Save(string productId)
        {
            PlayerPrefs.SetString("SHOP_ITEM_ACTIVE", productId);
        }

        /// <summary>
        /// This overload saves the id given to SetProductId, so SetProductId has to run first.
        /// </summary>
        public void Save()
        {
            Save(productId);
        }

        public void Load()
        {
            // Because the default is an empty string, a missing key and a saved empty id are
            // treated the same way.
            string item = PlayerPrefs.GetString("SHOP_ITEM_ACTIVE", string.Empty);
            if (item == string.Empty)
            {
                Debug.Log("Loading failed - does not exist " + item);
                return;
            }

            if (OnShopItemLoaded != null)
            {
                OnShopItemLoaded.Invoke(item);
            }
        }
    }
}
