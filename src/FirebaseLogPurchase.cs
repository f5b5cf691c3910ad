/*
 * Sends an analytics event named after the product id, with the product's first two virtual prices
 * as parameters keyed by currency name, and writes the same values to the log.
 */
using System.Collections.Generic;
using UnityEngine;
using SIS;
using SA.AndroidNative.Firebase;

public class FirebaseLogPurchase : MonoBehaviour
{
    private Dictionary<string, object> eventLog = null;

    public void LogPurchase(string productId)
    {
        IAPObject iapObject = IAPManager.GetIAPObject(productId);
        if(eventLog == null)
        {
            eventLog = new Dictionary<string, object>();
        }
        // The dictionary is reused across calls, so it is cleared first; two prices with the same
        // currency name would make Add throw.
        eventLog.Clear();

        IAPCurrency gem = iapObject.virtualPrice[0];
        // The product needs at least two virtual prices, or indexing entry 1 throws.
        IAPCurrency stone = iapObject.virtualPrice[1];

        eventLog.Add(gem.name, gem.amount);
        eventLog.Add(stone.name, stone.amount);

        string eventName = string.Format("purchase[{0}]", productId);

        Analytics.LogEvent(eventName, eventLog);
        Debug.LogFormat("[{0}: {1}] [{2}: {3}]", gem.name, gem.amount, stone.name, stone.amount);
    }
}
