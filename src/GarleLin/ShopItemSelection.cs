/*
 * Keeps a row's selection indicator in step with DBManager's purchased and selected state for one
 * product id. It refreshes on Init and on every ITEM_SELECTED or ITEM_PURCHASED message.
 */
using com.ootii.Messages;
using SIS;
using UnityEngine;

namespace GarleLin
{
    public class ShopItemSelection : MonoBehaviour
    {
        [SerializeField] private ShopSelectionIndicator indicator;
        [SerializeField] private bool isSingle;

        [HideInInspector]
        private string productId;

        protected bool IsSelected
        {
            get
            {
                return DBManager.isSelected(productId);
            }
        }

        protected bool IsPurchased
        {
            get
            {
                return DBManager.isPurchased(productId);
            }
        }

        public void Init(string productId)
        {
            this.productId = productId;
            Debug.Log("productId: " + this.productId);
            UpdateValue();
        }

        private void OnEnable()
        {
            MessageDispatcher.AddListener("ITEM_SELECTED", OnUpdateValue);
            MessageDispatcher.AddListener("ITEM_PURCHASED", OnUpdateValue);
        }

        private void OnDisable()
        {
            MessageDispatcher.RemoveListener("ITEM_SELECTED", OnUpdateValue);
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnUpdateValue);
        }

        private void OnDestroy()
        {
            MessageDispatcher.RemoveListener("ITEM_SELECTED", OnUpdateValue);
            MessageDispatcher.RemoveListener("ITEM_PURCHASED", OnUpdateValue);
        }

        /// <summary>
        /// The message id is only logged, not compared, so every enabled row re-reads its own state
        /// whenever any product is selected or bought.
        /// </summary>
        protected void OnUpdateValue(IMessage message)
        {
            Debug.Log("Item-Selected: " + (string)message.Data);
            UpdateValue();
        }

        protected void UpdateValue()
        {
            // Purchased is set first because it shows or hides the toggle that SetSelected then
            // switches.
            indicator.SetPurchased(IsPurchased);
            indicator.SetSelected(IsSelected);
        }
    }
}
