/*
 * Decides whether the player's gems, at the conversion rate, can cover the coins still missing for
 * a product, and fires the true or false event. Product price and rate each come from the first
 * virtual price entry of their product.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class CanConvertGems : FsmStateAction
    {
        public FsmEvent trueEvent;
        public FsmEvent falseEvent;

        public FsmString productId;
        public FsmInt gemsNeeded;
        public FsmString conversionProductId = "gem_coin_conversion"; 
        public FsmString errorMessage = "You do not have enough gems or coins.";

        public override void OnEnter()
        {
            IAPObject iapObject = IAPManager.GetIAPObject(productId.Value);
            IAPObject conversionRate = IAPManager.GetIAPObject(conversionProductId.Value);

            int playerGems = DBManager.GetFunds("gems");
            int playerCoins = DBManager.GetFunds("coins");

            int productPrice = iapObject.virtualPrice[0].amount;
            int conversionPrice = conversionRate.virtualPrice[0].amount;

            // coins needed to full purchase
            int requiredCoins = productPrice - playerCoins;

            // With price 100, 40 coins and rate 10, six gems cover the 60 coins missing.
            if (requiredCoins <= (playerGems * conversionPrice))
            {
                Fsm.Event(trueEvent);
            }
            else
            {
                // The gem figure shown is the gemsNeeded input as given, not a value computed
                // here.
                errorMessage.Value = "You need at least <b>" + productPrice + " coins </b>or\n" + "<b>" + gemsNeeded.Value + " gems</b> to purchase this item.";
                Fsm.Event(falseEvent);
            }
        }
    }
}
