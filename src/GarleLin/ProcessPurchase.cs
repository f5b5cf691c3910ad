/*
 * Completes a shop purchase. For each "Coins" price entry, it first converts just enough gems into
 * coins to cover any shortfall and saves both balances. It then triggers the store item's own
 * Purchase. It follows CheckInGameCurrency, which has already confirmed the player can pay.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;
using DarkTonic.CoreGameKit;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ProcessPurchase : FsmStateAction
    {
        public FsmString itemId;
        public FsmString purchaseTypeStr;
        public FsmInt conversionFactor;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            int playerCoins = DBManager.GetFunds("Coins");
            int playerGems = DBManager.GetFunds("Gems");

            IAPObject currItem = IAPManager.GetIAPObject(itemId.Value);
            for (int i = 0; i < currItem.virtualPrice.Count; i++)
            {
                IAPCurrency currCurrency = currItem.virtualPrice[i];

                if (currCurrency.name == "Coins")
                {
                    // A negative difference is the coin shortfall.
                    int coinDiff = playerCoins - currCurrency.amount;
                    if (coinDiff < 0)
                    {
                        // deduct gem
                        int gemCount = Mathf.CeilToInt(Mathf.Abs(coinDiff) / (conversionFactor.Value * 1.0f));
                        Debug.Log("conversion: " + gemCount + "|" + coinDiff + "|" + conversionFactor.Value);

                        playerGems -= gemCount;
                        Debug.Log("converting gems: " + playerGems);
                        // Whole gems are converted, so coins can exceed the price. In the example,
                        // 30 + 3*20 = 90 coins, leaving 15 after a 75-coin charge.
                        playerCoins += gemCount * conversionFactor.Value;

                        DBManager.SetFunds("Coins", playerCoins);
                        DBManager.SetFunds("Gems", playerGems);
                    }
                }
            }

            // The item is purchased after the balances are saved, so it sees the topped-up coins.
            IAPItem autoItem = ShopManager.GetIAPItem(itemId.Value);
            autoItem.Purchase();
            Finish();
        }
    }
}
