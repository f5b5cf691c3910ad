/*
 * Sends a NodeCanvas event by name, either globally to all graph owners or to the GraphOwner on
 * the given GameObject, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class SendNodeCanvasEvent: FsmStateAction
    {
        [CheckForComponent(typeof(NodeCanvas.Framework.GraphOwner))]
        public FsmGameObject fsm;

        public FsmBool isGlobal;

        public FsmString eventName;

        public override void OnEnter()
        {
            if (isGlobal.Value) {
                NodeCanvas.Framework.GraphOwner.SendGlobalEvent(eventName.Value);
                Finish();
            } else {
                // Used only when isGlobal is false, so fsm needs a GraphOwner only in this case.
                fsm.Value.GetComponent<NodeCanvas.Framework.GraphOwner>().SendEvent(eventName.Value);
                Finish();
            }
        }
    }
}
