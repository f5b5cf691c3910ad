/*
 * Shows how many of a consumable the player holds, read from the product's requirement entry. Once
 * the count reaches the requirement target, it shows maxText instead and deactivates the
 * hiddenWhenMaxed objects.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using SIS;
using SimpleJSON; 

namespace GarleLin
{
    public class ConsumableUI : MonoBehaviour
    {
        [SerializeField]
        private FormattedText amountText;

        [SerializeField]
        private string itemId;

        [SerializeField]
        private string maxText;
        [SerializeField]
        private List<GameObject> hiddenWhenMaxed;

        /// <summary>
        /// Stores the id for later parameterless Repaint calls and redraws immediately.
        /// </summary>
        public void SetItemId(string itemId)
        {
            this.itemId = itemId;
            Repaint(itemId);
        }

        /// <summary>
        /// Repaint this instance.
        /// </summary>
        public void Repaint()
        {
            Repaint(itemId);
        }

        /// <summary>
        /// Repaint the specified itemId.
        /// </summary>
        /// <param name="itemId">Item identifier.</param>
        public void Repaint(string itemId)
        {
            int amt = 0;

            // The count is kept under the product's requirement entry, as ConsumablePurchaseHandler stores it.
            JSONNode node = DBManager.GetPlayerData(IAPManager.GetIAPObject(itemId).req.entry);
            if (node != null)
            {
                amt = node.AsInt;
            }

            IAPObject item = IAPManager.GetIAPObject(itemId);
            Debug.Log("amt: " + amt);
            // Reaching the target exactly counts as maxed: with a target of 3 and 3 held, maxText
            // is shown.
            if(amt >= item.req.target)
            {
                amountText.text.SetText(maxText);
                this.Hide();
            }else
            {
                // This branch does not reactivate objects that Hide deactivated on an earlier
                // repaint.
                amountText.SetText(amt + string.Empty);
            }
        }

        protected void Hide()
        {
            foreach(var hiddenObject in hiddenWhenMaxed)
            {
                hiddenObject.SetActive(false);
            }
        }
    }
}
