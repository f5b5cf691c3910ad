/*
 * Shows a DoozyUI UIElement after an optional delay, counted in scaled frame time or, with
 * realTime, in real time since startup. It finishes right after Show when no events are set, on
 * the in-animation start when only startedEvent is set, or on the in-animation finish when
 * finishEvent is set. OnExit detaches the listeners added by Execute.
 */
using UnityEngine;
using UnityEngine.Events;
using HutongGames.PlayMaker;
using DoozyUI;

[ActionCategory("GarleLin")]
public class ShowElementAction : FsmStateAction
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
        // Zero or negative delays show the element on entry, without waiting for an update.
        if (delay.Value <= 0.0f) {
            Execute();
        } else {
            // The recorded start time is used only by the realTime branch of OnUpdate.
            startTime = FsmTime.RealtimeSinceStartup;
            timer = 0f;
        }
    }

    public override void OnExit()
    {
        UIElement uielement = uIElement.Value.GetComponent<UIElement>();

        if (finishEvent != null) {
            uielement.OnInAnimationsFinish.RemoveListener(OnAnimationFinished);
        }
        if (startedEvent != null) {
            uielement.OnInAnimationsStart.RemoveListener(OnAnimationStarted);
        }
    }

    void Execute()
    {
        isExecuted = true;

        // The in-animation listeners are added before Show, so callbacks raised during the call
        // are not missed.
        UIElement uielement = uIElement.Value.GetComponent<UIElement>();

        if (finishEvent != null) {
            uielement.OnInAnimationsFinish.AddListener(OnAnimationFinished);
        }
        if (startedEvent != null) {
            uielement.OnInAnimationsStart.AddListener(OnAnimationStarted);
        }

        uielement.Show(isInstantAction.Value);

        if (startedEvent == null && finishEvent == null) {
            Finish();
        }
    }

    void OnAnimationStarted()
    {
        Fsm.Event(startedEvent);

        // With only startedEvent set, the action has nothing left to wait for and finishes here.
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
            // Real-time mode recomputes elapsed time from the start and ignores time scale. Scaled
            // mode sums deltaTime: for a 0.5 delay at 0.2 seconds per frame, the third update
            // reaches 0.6 and shows the element.
            timer = FsmTime.RealtimeSinceStartup - startTime;
        } else {
            timer += Time.deltaTime;
        }

        // After Execute has run, updates still advance the timer, but this return prevents a
        // second Show in the same entry.
        if (isExecuted) {
            return;
        }

        if (timer >= delay.Value) {
            Execute();
        }
    }
}
