/*
 * Mirrors a named toggle into an FSM bool by listening for "TOGGLE_UPDATED_" plus toggleName while
 * the state is active.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using com.ootii.Messages;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ListenToggle : FsmStateAction
    {
        public FsmString toggleName;

        public FsmBool saveToggle;

        public override void OnEnter()
        {
            MessageDispatcher.AddListener("TOGGLE_UPDATED_"+toggleName.Value, OnToggleUpdated);
        }

        public override void OnExit()
        {
            MessageDispatcher.RemoveListener("TOGGLE_UPDATED_"+toggleName.Value, OnToggleUpdated);
        }

        /// <summary>
        /// This never calls Finish, so every update message overwrites saveToggle until the state
        /// exits. The data must be a bool for the cast to succeed.
        /// </summary>
        void OnToggleUpdated(IMessage message)
        {
            if (saveToggle != null) {
                saveToggle.Value = (bool)message.Data;
            }
        }
    }
}
