/*
 * Hides the DoozyUI notification held in an FSM GameObject variable, then clears that variable so
 * a later run cannot hide the same notification again.
 */
using DoozyUI;
using HutongGames.PlayMaker;
using UnityEngine;

namespace GarleLin
{
    public class HideUINotification : FsmStateAction
    {
        public FsmGameObject notification;

        public override void OnEnter()
        {
            // With no notification stored, the action returns without calling Finish, so it stays
            // active.
            if (notification.Value == null) {
                return;
            }

            Debug.Log("HideNotification");

            notification.Value.GetComponent<UINotification>().HideNotification(true);
            notification.Value = null;
            Finish();
        }
    }
}
