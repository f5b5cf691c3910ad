/*
 * PlayMaker action that sends the true event when the profile's pending daily reward is above zero
 * and the false event otherwise; an unassigned event is simply not sent.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;
using UnityEngine;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class HasDailyReward : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public FsmBool isForce = false;

        public override void OnEnter()
        {

            // Forcing skips the reward check, sends only the true event and returns at once.
            if (isForce.Value)
            {
                if(isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }

                return;
            }

            if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.DailyReward > 0)
            {
                if (isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }
            else if (isFalseEvent != null)
            {
                Fsm.Event(isFalseEvent);
            }
            Finish();
        }
    }
}
