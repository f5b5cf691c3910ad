/*
 * NodeCanvas action that logs an analytics event with the configured name and no parameters
 * through the Android native Firebase wrapper, then ends successfully.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class FirebaseGenericTrack : ActionTask
{
    public BBParameter<string> eventName;

    protected override void OnExecute()
    {
        SA.AndroidNative.Firebase.Analytics.LogEvent(eventName.value, null);
        EndAction(true); //end the action
    }
}
