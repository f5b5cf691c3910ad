/*
 * Marks a shop row as focused by switching its toggle on and broadcasting an ITEM_FOCUSED message
 * that carries the product id.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GarleLin
{
    public class ShopItemFocus : MonoBehaviour
    {

        [SerializeField] private Toggle toggle;
        [SerializeField] private bool isSingle;

        [HideInInspector]
        private string productId;

        public UnityEvent OnRefocus;


        public void Init(string productId)
        {
            this.productId = productId;

            // Single-choice rows join the nearest ToggleGroup above them, so only one row in the
            // group can be on at a time.
            if (isSingle)
            {
                ToggleGroup toggleGrp = transform.GetComponentInParent<ToggleGroup>();
                
                toggle.group = toggleGrp;

            }
        }

        public void Focus()
        {

            // This is checked before the toggle is switched on, so OnRefocus fires only when the
            // row was already focused.
            if (toggle.isOn && OnRefocus != null)
            {
                OnRefocus.Invoke();
            }

            
            toggle.isOn = true;
            MessageDispatcher.SendMessage(this, "ITEM_FOCUSED", productId, 0f);
            Debug.Log("Focus! " + productId);
        }


        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }


    }
}
