/*
 * Works out how many gems must be converted to cover the coin shortfall for a product and builds
 * the confirmation text. It stores both in FSM variables for later actions such as
 * ConvertGemsToCoins. The rate is the first virtual price of the conversion product.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

[ActionCategory("GarleLin")]
public class GetGemCountToConvert : FsmStateAction
{
    public FsmEvent finishedEvent;

    public FsmString productId;
    public FsmInt gemsNeeded;
    public FsmString confirmMessage;
    public FsmString conversionProductId = "gem_coin_conversion";

    public override void OnEnter()
    {
 
        IAPObject iapObject = IAPManager.GetIAPObject(productId.Value);
        IAPObject conversionRate = IAPManager.GetIAPObject(conversionProductId.Value);

        int playerGems = DBManager.GetFunds("gems");
        int playerCoins = DBManager.GetFunds("coins");

        int productPrice = iapObject.virtualPrice[0].amount;
        int conversionPrice = conversionRate.virtualPrice[0].amount;
        Debug.Log("GetGemCount | coinConversion " + conversionPrice);
        // Negative means short of coins; zero or positive leaves gemCount at 0.
        int coinDiff = playerCoins - productPrice;
        int gemCount = 0;
        if (coinDiff < 0)
        {
            // Rounds up so whole gems cover the gap. Example: price 100 with 40 coins gives -60;
            // at rate 15 that is 4 gems, and at rate 25 it is ceil(2.4) = 3.
            gemCount = Mathf.CeilToInt(Mathf.Abs(coinDiff) / (conversionPrice*1.0f));
        }
        Debug.Log("GetGemCount | diff " + coinDiff);
        Debug.Log("GetGemCount | gemsNeeded " + gemCount);
        gemsNeeded.Value = gemCount;
        // The message is built even when gemCount is 0.
        confirmMessage.Value = "Not enough coins! Buy " + iapObject.title + " with additional " + gemCount + " gems?";
        Fsm.Event(finishedEvent);
        Finish();
    }
}
