/*
 * Lets a UnityEvent fire a PlayMaker event. With isGlobal set, the event is broadcast to all FSMs;
 * otherwise it goes to the one target FSM.
 */
using UnityEngine;

namespace GarleLin
{
    public class PlaymakerEventDispatcher : MonoBehaviour
    {
        [SerializeField]
        private PlayMakerFSM target;

        [SerializeField]
        private string eventName;

        [SerializeField]
        private bool isGlobal;

        public void SendEvent()
        {
            if (isGlobal) {
                PlayMakerFSM.BroadcastEvent(eventName);
            } else {
                // A non-global send needs target assigned, because no null check happens here.
                target.SendEvent(eventName);
            }
           
        }

        /// <summary>
        /// Identical to SendEvent(), except that the event name comes from the caller rather than
        /// the serialized eventName.
        /// </summary>
        public void SendEvent(string eventToSend)
        {
            if (isGlobal) {
                PlayMakerFSM.BroadcastEvent(eventToSend);
            } else {
                target.SendEvent(eventToSend);
            }          
        }
    }
}
