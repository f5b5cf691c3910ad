/*
 * Fills a set of ComplexPriceText labels with the current product's price. Real-money product
 * types put their store price string into the first label only. Other types pair their virtual
 * prices with labels by index.
 */
using System.Collections.Generic;
using UnityEngine;
using SIS;

namespace GarleLin
{
    /// <summary>
    /// Item price setter.
    /// </summary>
    public class ItemPriceSetter : MonoBehaviour
    {

        [SerializeField]
        private List<ComplexPriceText> prices;

        protected string productId;

        /// <summary>
        /// Sets the product identifier.
        /// </summary>
        public void SetProductId(string productId)
        {
            // Only stores the id; the labels change on the next UpdateValue call.
            this.productId = productId;
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        /// <param name="productId">Product identifier.</param>
        public void UpdateValue(string productId)
        {
            this.productId = productId;
            UpdateValue();
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        public void UpdateValue()
        {
            IAPObject product = IAPManager.GetIAPObject(productId);

            for(int i = 0; i < prices.Count; i++)
            {
                var type = product.type;
                if (type == IAPType.consumable ||
                    type == IAPType.nonConsumable ||
                    type == IAPType.subscription)
                {
                    // Only prices[0] receives the real price, and the other labels keep their
                    // previous text.
                    if (prices.Count > 0)
                        prices[0].UpdatePriceReal(product.realPrice);
                }
                else
                {
                    if (product.virtualPrice.Count > 0)
                    {
                        // Pairs by index up to the shorter list: three labels and two virtual
                        // prices fill labels 0 and 1.
                        for(int x = 0; x < prices.Count && x < product.virtualPrice.Count; x++)
                        {
                            // Unity's object truth check skips unassigned or destroyed labels.
                            if(prices[x])
                                prices[x].UpdatePriceVirtual(product.virtualPrice[x]);
                        }
                        
                    }
                }
            }
            
        }
    }
}
