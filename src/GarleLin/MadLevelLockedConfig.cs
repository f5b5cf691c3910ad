/*
 * Describes an asset for how a locked level can be opened: by paying a currency price, by reaching
 * a threshold on a world variable, or both. Each check reads the named world variable's current
 * int value at the moment it is called and compares it with the configured threshold. The message
 * helpers insert that same value and threshold into a notification's message template.
 */
using System;
using UnityEngine;
using DarkTonic.CoreGameKit;

namespace GarleLin
{
    [CreateAssetMenu(menuName = "GarleLin/MadLEvelLockedConfig")]
    [Serializable]
    public class MadLevelLockedConfig : ScriptableObject
    {
        public string levelName;
        public bool isPurchasable = false;
        [EasyEditor.Visibility("isPurchasable", true)]
        public string currencyId;
        [EasyEditor.Visibility("isPurchasable", true)]
        public int price = 0;
        [EasyEditor.Visibility("isPurchasable", true)]
        public NotificationConfig purchaseNotifConfig;
        public bool isUnlockable = false;
        [EasyEditor.Visibility("isUnlockable", true)]
        public string requirementId;
        [EasyEditor.Visibility("isUnlockable", true)]
        public int requirement;
        [EasyEditor.Visibility("isUnlockable", true)]
        public NotificationConfig unlockedNotifConfig;
        public string levelCompleteRequirement = "";

        public string GetUnlockLevelMessage()
        {
            int value = WorldVariableTracker.GetWorldVariable(requirementId).CurrentIntValue;
			// The template gets the current value as {0} and the requirement as {1}, so with a
			// value of 3 and a requirement of 5, a template "{0}/{1}" renders as 3/5.
			return string.Format(unlockedNotifConfig.data.message, value, requirement);
        }

        public string GetPurchaseLevelMessage()
        {
            int value = WorldVariableTracker.GetWorldVariable(currencyId).CurrentIntValue;
			// The currency balance fills {0} and the price fills {1}, the same slots as the unlock
			// message.
			return string.Format(purchaseNotifConfig.data.message, value, price);
        }

        public string GetPurchaseLevelButtonText()
        {
            return price.ToString();
        }

        public bool CanUnlockNow
        {
            get
            {
                int value = WorldVariableTracker.GetWorldVariable(requirementId).CurrentIntValue;
                // The comparison is inclusive, so a value of 5 against a requirement of 5 unlocks.
                return value >= requirement;
            }
        }

        public bool CanPurchase
        {
            get
            {
                int value = WorldVariableTracker.GetWorldVariable(currencyId).CurrentIntValue;
                // The comparison is inclusive, so a balance exactly equal to the price is enough
                // to buy.
                return value >= price;
            }
        }
    }
}
