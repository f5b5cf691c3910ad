/*
 * PlayMaker action that moves the profile's pending daily reward into the gems balance and then
 * clears it; for example, 100 gems with a reward of 20 become 120, and the reward becomes 0.
 */
using HutongGames.PlayMaker;
using SIS;
using Subscription.Internal;
using UnityEngine;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ClaimDailyReward : FsmStateAction
    {
        public override void OnEnter()
        {
            DBManager.SetFunds("gems", DBManager.GetFunds("gems") + SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.DailyReward);
            SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.DailyReward = 0;
            Finish();
        }
    }
}
