using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Events;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class TweenResultVariableAction : FsmStateAction
    {
        public FsmGameObject resultVariableTweener;

        public FsmEvent onCompleteEvent;

        public float delay;

        public override void OnEnter()
        {
            // With a complete event, that event is sent from the tween's callback; without one, the
            // action finishes there.
            if (onCompleteEvent != null) {
                resultVariableTweener.Value.GetComponent<WorldVariableResultInt>().Tween(() => {Fsm.Event(onCompleteEvent); });
            } else {
                resultVariableTweener.Value.GetComponent<WorldVariableResultInt>().Tween(Finish);
            }
        }
    }
}
