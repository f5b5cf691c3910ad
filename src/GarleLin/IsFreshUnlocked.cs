using UnityEngine;
using HutongGames.PlayMaker;
using com.ootii.Messages;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class IsFreshUnlocked : FsmStateAction
    {
        public FsmEvent passEvent;
        public FsmEvent failEvent;

        public override void OnEnter()
        {
            // The profile string stored under FreshUnlockedLevelProperty is compared with this
            // FSM's "levelName" string variable. Equal values send passEvent, and anything else
            // sends failEvent. Finish is never called, so only the event's transition leaves the
            // state.
            if (MadLevelManager.MadLevelProfile.GetProfileString(MadLayout.FreshUnlockedLevelProperty) == Fsm.GetFsmString("levelName").Value) {
                Fsm.Event(passEvent);
            } else {
                Fsm.Event(failEvent);
            }
        }
    }
}
