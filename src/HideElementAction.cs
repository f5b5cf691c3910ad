/*
 * Hides a DoozyUI UIElement after an optional delay, measured in scaled frame time or, with
 * realTime, in real time since startup. Once hidden, the action finishes at the first point where
 * nothing is left to wait for: immediately with no events, when the out-animation starts if only
 * startedEvent is set, or when it finishes if finishEvent is set. Listeners added in Execute are
 * removed again in OnExit.
 */
using UnityEngine;
using UnityEngine.Events;
using HutongGames.PlayMaker;
using DoozyUI;

[ActionCategory("GarleLin")]
public class HideElementAction : FsmStateAction
{
    [RequiredField]
    [CheckForComponent(typeof(UIElement))]
    public FsmGameObject uIElement;
    public FsmFloat delay;
    public FsmBool isInstantAction;
    public FsmEvent finishEvent;
    public FsmEvent startedEvent;
    public bool realTime;

    private float startTime;
    private float timer;
    private bool isExecuted;

    public override void Reset()
    {
        realTime = false;
        isExecuted = false;
    }

    public override void OnEnter()
    {
        isExecuted = false;
        // A delay of zero or less hides on entry, without waiting for an update.
        if (delay.Value <= 0.0f) {
            Execute();
        } else {
            // The start time is recorded even in scaled mode, where only the realTime branch of
            // OnUpdate reads it.
            startTime = FsmTime.RealtimeSinceStartup;
            timer = 0f;
        }
    }

    public override void OnExit()
    {
        UIElement uielement = uIElement.Value.GetComponent<UIElement>();

        if (finishEvent != null) {
            uielement.OnOutAnimationsFinish.RemoveListener(OnAnimationFinished);
        }
        if (startedEvent != null) {
            uielement.OnOutAnimationsStart.RemoveListener(OnAnimationStarted);
        }
    }

    void Execute()
    {
        isExecuted = true;

        // Listeners are attached before Hide, so animation callbacks raised during the call still
        // reach this action.
        UIElement uielement = uIElement.Value.GetComponent<UIElement>();

        if (finishEvent != null) {
            uielement.OnOutAnimationsFinish.AddListener(OnAnimationFinished);
        }
        if (startedEvent != null) {
            uielement.OnOutAnimationsStart.AddListener(OnAnimationStarted);
        }

        uielement.Hide(isInstantAction.Value);

        if (startedEvent == null && finishEvent == null) {
            Finish();
        }
    }

    void OnAnimationStarted()
    {
        Fsm.Event(startedEvent);

        // When only startedEvent is set, there is nothing further to wait for, so the action
        // finishes here.
        if (finishEvent == null) {
            Finish();
        }
    }

    void OnAnimationFinished()
    {
        Fsm.Event(finishEvent);
        Finish();
    }

    public override void OnUpdate()
    {
        if (realTime) {
            // In real-time mode the elapsed time is recomputed from the start, so it ignores time
            // scale. The scaled branch sums deltaTime: with a 0.5 delay and 0.2-second frames, the
            // timer reads 0.6 on the third update and the hide runs then.
            timer = FsmTime.RealtimeSinceStartup - startTime;
        } else {
            timer += Time.deltaTime;
        }

        // The timer keeps advancing after execution, but this guard ensures Execute runs only once
        // per entry.
        if (isExecuted) {
            return;
        }

        if (timer >= delay.Value) {
            Execute();
        }
    }
}
