/*
 * A PlayMaker action that broadcasts its message string as INPUTFIELD_STATUS_UPDATED, which
 * InputFieldStatus receives, and then finishes the state action at once.
 */
using com.ootii.Messages;
using HutongGames.PlayMaker;
using UnityEngine;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class UpdateInputFieldStatus : FsmStateAction
    {
        #region Properties

        public FsmString message;

        #endregion
    
        public override void OnEnter()
        {
            Debug.Log("UpdateInputfieldStatus");
            MessageDispatcher.SendMessageData("INPUTFIELD_STATUS_UPDATED", message.Value ,0);
            Finish();
        }

        public override void OnExit()
        {

        }
    }
}
