/*
 * PlayMaker action that sends the true event when the profile is marked as a fresh subscription
 * and the false event otherwise, skips unassigned events, and then finishes.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class IsFreshSubscribe : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsFreshSubscription)
            {
                if(isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }
            else if(isFalseEvent != null)
            {
                Fsm.Event(isFalseEvent);
            }
            Finish();
        }
    }
}
