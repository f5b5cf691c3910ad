/*
 * Turns a set number of gems into coins at the rate priced on the conversion product. Example: 5
 * gems at rate 10 remove 5 gems and add 50 coins.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

[ActionCategory("GarleLin")]
public class ConvertGemsToCoins : FsmStateAction
{
    public FsmEvent finishedEvent;
    
    public FsmInt gemsNeeded;
    public FsmString conversionProductId = "gem_coin_conversion"; 

    public override void OnEnter()
    {
        IAPObject conversionRate = IAPManager.GetIAPObject(conversionProductId.Value);

        int playerGems = DBManager.GetFunds("gems");
        int playerCoins = DBManager.GetFunds("coins");

        int conversionPrice = conversionRate.virtualPrice[0].amount;
        int coinValue = gemsNeeded.Value * conversionPrice;

        // Both balances are written from the values read above, so the gem and coin updates use
        // one consistent snapshot.
        DBManager.SetFunds("gems", playerGems - gemsNeeded.Value);
        DBManager.SetFunds("coins", playerCoins + coinValue);

        Fsm.Event(finishedEvent);
    }
}
