/*
 * Fills one shop row from an IAP product definition: icon, title, description, locked label and
 * price texts. It then raises OnInitComplete with the product id so sibling components can set
 * themselves up for that product. Real-money product types show one real price in the first slot,
 * while other types spread their virtual prices across the price slots. UpdateValue moves the row
 * on to the product's next upgrade when one is set.
 */
using System;
using System.Collections.Generic;
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GarleLin
{
    public class ShopItem : MonoBehaviour
    {
        [HideInInspector]
        public string productId;

        [SerializeField] private Image icon;
        [SerializeField] private ComplexPriceText[] prices;

        [SerializeField] private TextMeshProUGUI lockedLabel;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI description;


        /// <summary>
        /// A concrete serializable subclass lets the string-carrying event be wired up in the
        /// Inspector.
        /// </summary>
        [Serializable]
        public class InitCompleteEvent : UnityEvent<string>
        {

        }

        public InitCompleteEvent OnInitComplete;

        [HideInInspector]
        public IAPType type;


        /// <summary>
        /// This overload looks up the id through IAPManager and passes the product to the other
        /// overload.
        /// </summary>
        public void Init(string productId)
        {
            IAPObject item = IAPManager.GetIAPObject(productId);
            Init(item);
        }

        protected void Activate(List<GameObject> objects, bool isActive)
        {
            foreach (GameObject current in objects)
            {
                current.SetActive(isActive);
            }
        }

        public void Init(IAPObject prod)
        {
            productId = prod.id;

            if (icon != null)
            {
                icon.sprite = prod.icon;
            }

            if (title != null)
            {
                title.text = prod.title;
            }

            if (description != null)
            {
                description.text = prod.description;
            }

            if(lockedLabel != null)
            {
                lockedLabel.text = prod.req.labelText;
            }


            type = prod.type;
            // These four types are bought with real money, so only the first price slot is filled
            // and any further slots are left as they are.
            if (type == IAPType.consumable || type == IAPType.AddFunds || type == IAPType.nonConsumable || type == IAPType.subscription)
            {
                if(prices.Length > 0)
                {
                    prices[0].UpdatePriceReal(prod.realPrice);
                }
                
            }
            else if (prod.virtualPrice.Count > 0)
            {
                // Slot i shows virtual price i, and a zero or negative amount hides its slot; for
                // example, amounts [0, 50] hide slot 0 and show 50 in slot 1.
                for(int i = 0; i < prices.Length; i++)
                {
                    if (prices[i])
                    {
                        if(prod.virtualPrice[i].amount <= 0)
                        {
                            prices[i].gameObject.SetActive(false);
                        }else
                        {
                            prices[i].gameObject.SetActive(true);
                            prices[i].UpdatePriceVirtual(prod.virtualPrice[i]);
                        }
                    }
                }
            }

            
            if (OnInitComplete != null)
            {
                OnInitComplete.Invoke(productId);
            }
        }

        public void UpdateValue()
        {
            IAPObject currentProduct = IAPManager.GetIAPObject(productId);
            bool isActive = false;

            // An empty next id means no follow-up product is set, and the row keeps showing its
            // current product.
            string nextItem = currentProduct.req.nextId;
            if (!string.IsNullOrEmpty(nextItem))
            {
                isActive = true;
                Init(IAPManager.GetIAPObject(nextItem));
            }
        }


    }
}
