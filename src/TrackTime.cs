using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;
using System;

public class TrackTime : ActionTask
{
    public BBParameter<float> totalGameTime;
    public BBParameter<bool> ignoreLastRecordedTime;

    /// <summary>
    /// Static, so every TrackTime instance shares one timestamp.
    /// </summary>
    static DateTime lastRecordedTime;

	protected override void OnExecute()
	{
        // Resetting first makes this call add about zero seconds, discarding the time since the
        // previous call; the first call of a session has no previous call to measure from.
        if(ignoreLastRecordedTime.value == true || lastRecordedTime == default(DateTime))
        {
            lastRecordedTime = UnbiasedTime.Instance.Now();
        }
        TimeSpan elapsed = UnbiasedTime.Instance.Now() - lastRecordedTime;
        lastRecordedTime = UnbiasedTime.Instance.Now();
        totalGameTime.value += (float)elapsed.TotalSeconds;

		EndAction(true);
	}
}
