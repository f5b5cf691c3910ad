/*
 * Copies a PlayerPrefs string into an FSM variable and always fires successEvent, even when
 * nothing is stored.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class LoadStringPrefsAction : FsmStateAction
    {
        public FsmEvent successEvent;
        public FsmString keyString;
        public FsmString storeString;

        public override void OnEnter()
        {
            // A missing key returns the empty default, so it cannot be told apart from a stored
            // empty string.
            string    loadedValue = PlayerPrefs.GetString(keyString.Value, string.Empty);

            if (loadedValue == string.Empty)
            {
                Debug.Log("Prefs entry does not exist " + keyString.Value);
            }

            // The empty string is still written, so any old value in storeString is replaced.
            storeString.Value = loadedValue;
            Fsm.Event(successEvent);
        }
    }
}
