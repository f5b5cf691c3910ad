/*
 * PlayMaker action that compares the profile's subscription status code with ACTIVE_PROMO. It
 * sends the true event on a match and the false event for any other code; unassigned events are
 * skipped before the action finishes.
 */
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription.Internal;
using UnityEngine;

namespace GarleLin
{
    public class IsPromoCodeActive : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if(SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.StatusCode == GetSubscriptionStatusResult.StatusCode.ACTIVE_PROMO)
            {
                if(isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }else if(isFalseEvent != null)
            {
                Fsm.Event(isFalseEvent);
            }

            Finish();
        }
    }
}
