/*
 * PlayMaker action that branches on the manager's fresh-registration flag and sends the true or
 * false event; an unassigned event means nothing is sent for that outcome.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{
    public class IsFreshRegistered : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if(SingletonMonoBehaviour<SubscriptionProfileManager>.instance.IsFreshRegistered)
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
        }
    }
}
