// Stand-in for Android Native's Firebase analytics (a host): lets the game's scripts run here without the plug-in.
// Nothing is sent; each event logged is written to the log and kept for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace SA.AndroidNative.Firebase
{
    public static class Analytics
    {
        /// <summary>For the host: every event logged, with a copy of its parameters (empty when none).</summary>
        public static readonly List<(string name, Dictionary<string, object> parameters)> Logged = new List<(string, Dictionary<string, object>)>();

        public static void LogEvent(string name, Dictionary<string, object> parameters)
        {
            Logged.Add((name, parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(parameters)));
            UnityEngine.Debug.Log("Firebase event " + name + " {" + string.Join(", ", Logged[Logged.Count - 1].parameters.Select(p => p.Key + ": " + p.Value)) + "}");
        }
    }
}
