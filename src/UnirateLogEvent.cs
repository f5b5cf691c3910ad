/*
 * Logs a UniRate event, with or without a prompt. Once the event count reaches the threshold, it
 * resets the count to zero and sets the threshold to 10, and the debug line shows the state after
 * that reset.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class UnirateLogEvent : ActionTask
{
    public BBParameter<bool> withPrompt;
    public BBParameter<bool> showDebug;

    protected override void OnExecute()
    {
        UniRate.Instance.LogEvent(withPrompt.value);
        if (UniRate.Instance.eventCount >= UniRate.Instance.eventsUntilPrompt)
        {
            // For example, a threshold of 5 with a count of 5 becomes a count of 0 out of 10.
            UniRate.Instance.eventsUntilPrompt = 10;
            UniRate.Instance.eventCount = 0;
        }

        if (showDebug.value)
        {
            Debug.LogFormat("event count: {0}/{1}", UniRate.Instance.eventCount, UniRate.Instance.eventsUntilPrompt);
        }
        EndAction(true);
    }
}
