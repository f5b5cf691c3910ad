using UnityEngine;
using SIS;
using UnityEngine.Events;
using SimpleJSON;
using System.Text.RegularExpressions;

namespace GarleLin
{
    public class ConsumableShopItemLimit : MonoBehaviour
    {
        public UnityEvent OnWouldExceedLimit;
        /// <summary>
        /// Evaluate the specified itemId.
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        public void Evaluate(string itemId)
        {
            /* would this item put max over limit? */
            IAPObject objPurchase = IAPManager.GetIAPObject(itemId);
            int amountToBuy = 1;
            int currentAmt = 0;
            // The pack size is parsed the same way as in ConsumablePurchaseHandler: all digits in
            // the id, or 1 if there are none.
            string strNumOnly = Regex.Replace(objPurchase.id, @"\D", string.Empty);
            if (strNumOnly != string.Empty)
            {
                /* found an int, convert to int */
                amountToBuy = int.Parse(strNumOnly);
            }

            string amountEntryName = objPurchase.req.entry;

            JSONNode node = DBManager.GetPlayerData(amountEntryName);
            if (node != null)
            {
                currentAmt = node.AsInt;
            }

            // The limit is inclusive. With a target of 10, holding 8 and buying 2 is allowed, but
            // buying 3 fires the event.
            if (currentAmt + amountToBuy > objPurchase.req.target)
            {
                /* this will put it over the target, wouldExceedLimit */
                if(OnWouldExceedLimit != null)
                {
                    OnWouldExceedLimit.Invoke();
                }
            }

        }
    }
}
