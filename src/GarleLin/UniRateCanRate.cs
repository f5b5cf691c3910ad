/*
 * Sends isTrueEvent when the subscription profile's IsShowRateUs flag is set and isFalseEvent
 * otherwise. Unassigned events are skipped, and it always finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class UniRateCanRate: FsmStateAction
    {
        public FsmEvent isTrueEvent;

        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SubscriptionProfileManager.instance.profile.IsShowRateUs) {
                if (isTrueEvent != null) {
                    Fsm.Event(isTrueEvent);
                }
            } else {
                if (isFalseEvent != null) {
                    Fsm.Event(isFalseEvent);
                }
            }

            Finish();
        }
    }
}
