/*
 * Plays the ResultStar animation on starTweener. The state is left in one of three ways: a
 * completion event, finishing immediately, or staying active.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Events;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ShowResultStarAction : FsmStateAction
    {
        public FsmGameObject starTweener;

        public FsmEvent onCompleteEvent;

        public bool finishImmediately;

        public override void OnEnter()
        {
            if (onCompleteEvent != null) {
                // In this branch Finish is never called, so the state ends only through
                // onCompleteEvent's transition once the animation reports completion.
                starTweener.Value.GetComponent<ResultStar>().Show(() => {Fsm.Event(onCompleteEvent); });
            } else {
                starTweener.Value.GetComponent<ResultStar>().Show();

                // With no event and finishImmediately false, the action stays active until
                // something else leaves the state.
                if (finishImmediately == true) {
                    Finish();
                }
            }
        }
    }
}
