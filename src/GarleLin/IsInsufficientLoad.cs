/*
 * PlayMaker action that compares the profile's subscription status code with INSUFFICIENT_LOAD. It
 * sends the true event on a match and the false event for any other code; unassigned events are
 * skipped before the action finishes.
 */
using HutongGames.PlayMaker;
using Subscription.ClientModels;
using Subscription.Internal;

namespace GarleLin
{ 
    

    public class IsInsufficientLoad : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.StatusCode == GetSubscriptionStatusResult.StatusCode.INSUFFICIENT_LOAD)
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
