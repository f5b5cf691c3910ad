/*
 * PlayMaker action that inverts the manager's IsNonPH flag: a non-PH result sends the false event
 * and anything else sends the true event. Unassigned events are skipped, and the action then
 * finishes.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class IsPHLocation : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.IsNonPH)
            {
                if(isFalseEvent != null)
                {
                    Fsm.Event(isFalseEvent);
                }
            }
            else
            {
                if (isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }

            Finish();
        }
    }
}
