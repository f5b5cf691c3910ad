/*
 * Branches on the subscription profile's IsSubscribed flag, sending isTrueEvent or isFalseEvent.
 * It finishes immediately either way.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("Subscription")]
    public class IsSubscribed: FsmStateAction
    {
        public FsmEvent isTrueEvent;

        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SubscriptionProfileManager.instance.profile.IsSubscribed) {
                // An unassigned event is skipped, so the action still finishes and no transition
                // fires.
                if (isTrueEvent != null){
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
