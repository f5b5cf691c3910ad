/*
 * A PlayMaker action that, on entering its state, marks the first playthrough on the singleton
 * checker, writes a log line, sends the finish event and ends itself.
 */
using UnityEngine;

namespace PluginHelpers_Playmaker
{
    [HutongGames.PlayMaker.ActionCategory("Checkers")]
    public class FirstPlaythroughCheck : HutongGames.PlayMaker.FsmStateAction
    {
        public HutongGames.PlayMaker.FsmEvent onFinishEvent;


        public FirstPlaythroughCheck()
        {
        }


        public override void OnEnter()
        {
            MonoSingleton<FirstPlaythroughChecker>.Instance.SetFirstplaythrough();
            Debug.Log("___________-ATTEMPTED CHECK");
            // The event is sent before Finish so the state machine can transition on it.
            Fsm.Event(onFinishEvent);
            Finish();
        }
    }
}
