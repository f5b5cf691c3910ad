/*
 * Adds a purchased pack's quantity to the player's stored count. The count is kept under the
 * product's requirement entry, and the quantity comes from the digits in the product id.
 */
using UnityEngine;
using SIS;
using SimpleJSON;
using System.Text.RegularExpressions;

namespace GarleLin
{
    public class ConsumablePurchaseHandler : MonoBehaviour
    {
        [SerializeField]
        private string groupName;

        /// <summary>
        /// Handle the specified itemId.
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        /// 
        public void Handle(string itemId)
        {
            IAPObject objPurchase = IAPManager.GetIAPObject(itemId);
            int amountToBuy = 1;
            // All digits in the id are joined into the quantity, so "potion_5" gives 5; an id with
            // no digits counts as 1.
            string strNumOnly = Regex.Replace(objPurchase.id, @"\D", string.Empty);
            if (strNumOnly != string.Empty)
            {
                /* found an int, convert to int */
                amountToBuy = int.Parse(strNumOnly);
            }

            string amountEntryName = objPurchase.req.entry;

            // When no entry is stored yet, the quantity becomes the starting count.
            JSONNode node = DBManager.GetPlayerData(amountEntryName);
            if (node != null)
            {
                /* just add new amt to current amttobuy */
                DBManager.SetPlayerData(amountEntryName, new JSONData(amountToBuy + node.AsInt));
            }
            else
            {
                /* create fresh */
                DBManager.SetPlayerData(amountEntryName, new JSONData(amountToBuy));
            }
        }
    }
}
