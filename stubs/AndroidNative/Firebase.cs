// Stand-in for Android Native's Firebase analytics (a host): lets the game's scripts run here without the plug-in.
// Nothing is sent; each event logged is kept for the host to read.
using System.Collections.Generic;

namespace SA.AndroidNative.Firebase
{
    public static class Analytics
    {
        /// <summary>For the host: every event logged, with a copy of its parameters (empty when none).</summary>
        public static readonly List<(string name, Dictionary<string, object> parameters)> Logged = new List<(string, Dictionary<string, object>)>();

        public static void LogEvent(string name, Dictionary<string, object> parameters)
        {
            Logged.Add((name, parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(parameters)));
        }
    }
}
