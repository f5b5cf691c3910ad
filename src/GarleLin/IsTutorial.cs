/*
 * Sends isFalseEvent once the "TUTORIAL_DONE" PlayerPrefs key exists, and isTrueEvent before it
 * exists. Only the key's presence counts, not its value.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("Subscription")]
    public class IsTutorial: FsmStateAction
    {
        public FsmEvent isTrueEvent;

        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            // Having the key means the tutorial is done, which is why this branch sends the false
            // event.
            if (PlayerPrefs.HasKey("TUTORIAL_DONE")) {
                if (isFalseEvent != null) {
                    Fsm.Event(isFalseEvent);
                }
            } else {
                if (isTrueEvent != null) {
                    Fsm.Event(isTrueEvent);
                }
            }

            Finish();
        }
    }
}
