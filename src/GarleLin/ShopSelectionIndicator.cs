/*
 * Turns a product's selected and purchased flags into a toggle state and UnityEvents.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GarleLin
{
    public class ShopSelectionIndicator : MonoBehaviour
    {
        [SerializeField] private Toggle toggle;
        public UnityEvent OnSelected;
        public UnityEvent OnPurchased;
        public UnityEvent OnLocked;


        public void SetSelected(bool isSelected)
        {
            if (toggle != null)
            {
                toggle.isOn = isSelected;
            }

            // OnSelected fires only for true, while deselecting just switches the toggle off.
            if (isSelected && OnSelected != null)
            {
                OnSelected.Invoke();
            }
            
        }

        public void SetPurchased(bool isPurchased)
        {
            // The toggle is visible only for purchased products, and each call then raises
            // OnPurchased when the product is bought and OnLocked otherwise.
            if (toggle != null)
                toggle.gameObject.SetActive(isPurchased);

            if (isPurchased)
            {
                if( OnPurchased != null)
                {
                    OnPurchased.Invoke();
                }
            }
            else
            {
                if(OnLocked != null)
                {
                    OnLocked.Invoke();
                }
            }
        }

        
    }
}
