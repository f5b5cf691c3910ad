/*
 * PlayMaker action in the GarleLin category that exposes two assignable FSM events, otherEvent and
 * levelEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using com.ootii.Messages;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class CheckPreviousScene : FsmStateAction
    {
        public FsmEvent otherEvent;
        public FsmEvent levelEvent;

        public override void OnEnter()
        {
        }
    }
}
