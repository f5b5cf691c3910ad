/*
 * Prepares a purchase prompt for a shop item and signals the shop's state machine whether to
 * proceed. It walks each virtual price entry of the item. A coin or gem entry with a positive
 * amount sets the message, purchase type and price-highlight flag, and sends "PurchaseOkay" or
 * "InsufficientGems" to the shop FSM. Coins may be topped up with gems at conversionFactor coins
 * per gem. An item with several priced entries sends one event per entry, and the last entry's
 * texts win. Entries with other names or zero amounts change nothing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class CheckInGameCurrency : FsmStateAction
    {
        public FsmString itemId;
        public FsmString itemName;
        public FsmString purchaseTypeStr;
        public FsmString popupMessageStr;
        public FsmInt conversionFactor;
        public FsmBool shouldReddenPrice;

        /// <summary>
        /// Must hold a ShopLink; its shopFsm receives the events.
        /// </summary>
        [CheckForComponent(typeof(ShopLink))]
        public FsmGameObject shopLinkObj;

        private ShopLink ownShopLink;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            ownShopLink = shopLinkObj.Value.GetComponent<ShopLink>();
            // Uses the capitalised "Coins" and "Gems" keys, the same keys ProcessPurchase later
            // deducts from.
            int playerCoins = DBManager.GetFunds("Coins");
            int playerGems = DBManager.GetFunds("Gems");
            IAPObject currItem = IAPManager.GetIAPObject(itemId.Value);

            for (int i = 0; i < currItem.virtualPrice.Count; i++)
            {
                IAPCurrency currCurrency = currItem.virtualPrice[i];

                if (currCurrency.name =="Coins")
                {
                    // A zero or negative coin price is skipped entirely, so no event is sent for
                    // it.
                    if (currCurrency.amount > 0)
                    {
                        if (currCurrency.amount <= playerCoins)
                        {
                            popupMessageStr.Value = "Confirm purchase of " + itemName.Value + " with " + currCurrency.amount + " coin(s)?";
                            // Only a purchase paid fully in coins gets "CoinsOnly". Every other
                            // branch clears this value.
                            purchaseTypeStr.Value = "CoinsOnly";

                            // send proceed event
                            ownShopLink.shopFsm.SendEvent("PurchaseOkay");
                            shouldReddenPrice.Value = false;
                        }
                        // coin plus gem fallback
                        else if (currCurrency.amount <= playerCoins + (playerGems*conversionFactor.Value))
                        {
                            int coinDiff = playerCoins - currCurrency.amount;
                            int gemCount = 0;

                            if (coinDiff < 0)
                            {
                                // Rounds up so the gems cover the whole shortfall. Example: 30
                                // coins, price 75, factor 20 gives a difference of -45, 45/20 =
                                // 2.25, so 3 gems. ProcessPurchase uses the same formula, so the
                                // prompt matches what is deducted.
                                gemCount = Mathf.CeilToInt(Mathf.Abs(coinDiff) / (conversionFactor.Value * 1.0f));
                            }

                            popupMessageStr.Value = "Not enough coins! Purchase " + itemName.Value + " with additional " + gemCount + " gem(s)?";
                            purchaseTypeStr.Value = string.Empty;

                            // send proceed event
                            ownShopLink.shopFsm.SendEvent("PurchaseOkay");
                            // The price is highlighted even though the purchase goes ahead,
                            // because gems will be spent.
                            shouldReddenPrice.Value = true;
                        }
                        else
                        {

                            popupMessageStr.Value = "Sorry, you do not have enough coins and gems!";
                            purchaseTypeStr.Value = string.Empty;


                            ownShopLink.shopFsm.SendEvent("InsufficientGems");
                            shouldReddenPrice.Value = true;
                        }
                    }
                }
                else if (currCurrency.name == "Gems")
                {
                    if (currCurrency.amount > 0)
                    {
                        // Gem prices get no coin fallback. Only the gem balance is compared.
                        if (currCurrency.amount <= playerGems)
                        {
                            popupMessageStr.Value = "Confirm purchase of " + itemName.Value + " with " + currCurrency.amount + " gem(s)?";
                            purchaseTypeStr.Value = string.Empty;
                            ownShopLink.shopFsm.SendEvent("PurchaseOkay");
                            shouldReddenPrice.Value = false;
                        }
                        else
                        {
                            popupMessageStr.Value = "Sorry, you do not have enough gems!";
                            purchaseTypeStr.Value = string.Empty;
                            ownShopLink.shopFsm.SendEvent("InsufficientGems");
                            shouldReddenPrice.Value = true;
                        }
                    }
                }

            }
            Finish();
        }
    }
}
