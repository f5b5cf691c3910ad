/*
 * Builds a playthrough summary of the chosen character, coins earned and the supplied game time.
 * It prints each pair to the console, sends the summary as a playthrough_stats analytics event and
 * ends successfully.
 */
using System.Collections.Generic;
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;

public class FirebaseResultsTrack : ActionTask
{
    public BBParameter<float> totalGameTime;

    protected override void OnExecute()
    {

        // The player field is tristan when GameManager reports Tristan and malia otherwise.
        var log = new Dictionary<string, object>
        {
            {"player", MonoSingleton<GameManager>.Instance.IsPlayingAsTristan ? "tristan" : "malia" },
            {"score", MonoSingleton<GameManager>.Instance.GetCoinsEarned()},
            {"game_time", totalGameTime.value }
        };

        foreach (var key in log.Keys)
        {
            Debug.LogFormat("{0} : {1}", key, log[key]);
        }

        SA.AndroidNative.Firebase.Analytics.LogEvent("playthrough_stats", log);
        EndAction(true); //end the action
    }
}
