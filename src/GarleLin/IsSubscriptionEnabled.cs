/*
 * PlayMaker action that reads the global subscription settings' enabled flag and sends the true or
 * false event, skipping whichever event is unassigned.
 */
using HutongGames.PlayMaker;
using Subscription;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class IsSubscriptionEnabled : FsmStateAction
    {

        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            if (SubscriptionSettings.Instance.IsEnabled)
            {
                if(isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }else if(isFalseEvent != null)
            {
                Fsm.Event(isFalseEvent);
            }
        }
    }
}
