/*
 * While the state is active, the action listens for the dispatcher message "INPUTFIELD_SUBMIT_"
 * plus inputFieldName. On the first submission it saves the message data as a string and finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using com.ootii.Messages;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ListenInputField : FsmStateAction
    {
        public FsmString inputFieldName;

        public FsmString saveInputField;

        public override void OnEnter()
        {
            MessageDispatcher.AddListener("INPUTFIELD_SUBMIT_"+inputFieldName.Value, OnInputFieldSubmit);
        }

        public override void OnExit()
        {
            // The key is rebuilt from inputFieldName, so that value must not change while the
            // state is active. Otherwise the listener added in OnEnter would not be removed.
            MessageDispatcher.RemoveListener("INPUTFIELD_SUBMIT_"+inputFieldName.Value, OnInputFieldSubmit);
        }

        void OnInputFieldSubmit(IMessage message)
        {
            // The message data must be a string, because the cast throws for any other type.
            Debug.Log("OnInputFieldSubmit: " + (string)message.Data);

            if (saveInputField != null) {
                saveInputField.Value = (string)message.Data;
            }

            Finish();
        }
    }
}
