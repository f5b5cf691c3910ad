/*
 * PlayMaker action that branches on the profile's Facebook-linked flag, sends the true or false
 * event, skips whichever is unassigned, and then finishes the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin
{

    [ActionCategory("GarleLin")]
    public class IsFacebookLinked : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;


        public override void OnEnter()
        {
            if (SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.IsFacebookLinked)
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
