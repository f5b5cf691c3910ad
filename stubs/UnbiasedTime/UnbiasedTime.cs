// Stand-in for UnbiasedTime: lets the game's scripts run here without the plug-in. The time now runs with the
// host's frames (unscaled) from the wall clock at first use; the host may shift it.
using System;
using UnityEngine;

public class UnbiasedTime : MonoBehaviour
{
    static UnbiasedTime instance;
    DateTime origin;
    TimeSpan shift;

    public static UnbiasedTime Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("[UnbiasedTime]") { hideFlags = HideFlags.HideAndDontSave };
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UnbiasedTime>();
                instance.origin = DateTime.Now - TimeSpan.FromSeconds(Time.realtimeSinceStartup);
            }
            return instance;
        }
    }

    public DateTime Now() { return origin + TimeSpan.FromSeconds(Time.realtimeSinceStartup) + shift; }

    /// <summary>For the host: moves the time now by the span, as if it had passed (or gone back).</summary>
    public void Shift(TimeSpan span) { shift += span; }
}
