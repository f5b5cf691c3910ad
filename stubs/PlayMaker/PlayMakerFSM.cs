// Stand-in for PlayMaker's PlayMakerFSM component: holds one Fsm, takes events by name (kept for the host to
// read) and updates the host-entered state's actions with the frames.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    [SerializeField] Fsm fsm = new Fsm();

    public Fsm Fsm { get { fsm.Owner = this; return fsm; } }
    public FsmVariables FsmVariables { get { return fsm.Variables; } }

    public void SendEvent(string eventName) { Fsm.Event(eventName); }

    /// <summary>Sends the event to every FSM in the loaded scenes.</summary>
    public static void BroadcastEvent(string eventName)
    {
        foreach (var f in FindObjectsOfType<PlayMakerFSM>()) f.SendEvent(eventName);
    }

    /// <summary>Host: enters these actions as the active state (Fsm.Enter).</summary>
    public void Enter(params FsmStateAction[] actions) { Fsm.Enter(actions); }

    void Update() { Fsm.Update(); }
    void LateUpdate() { Fsm.LateUpdate(); }
}
