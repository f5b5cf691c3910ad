// Stand-in for the Timers plug-in's TimersManager: lets the game's scripts run here without the plug-in. One-shot
// timers that call back when the host's frames have run their interval, unless their owner is gone.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Timers
{
    public static class TimersManager
    {
        public static void SetTimer(Object owner, float interval, UnityAction callback)
        {
            TimersUpdater.Get(true).timers.Add(new TimersUpdater.Entry { owner = owner, due = Time.time + interval, callback = callback });
        }

        /// <summary>Drops every pending timer with this callback.</summary>
        public static void ClearTimer(UnityAction callback)
        {
            TimersUpdater.Get(false)?.timers.RemoveAll(t => t.callback == callback);
        }
    }

    /// <summary>Hidden object that runs the timers as frames pass.</summary>
    sealed class TimersUpdater : MonoBehaviour
    {
        internal class Entry { public Object owner; public float due; public UnityAction callback; }
        static TimersUpdater live;
        internal readonly List<Entry> timers = new List<Entry>();

        internal static TimersUpdater Get(bool create)
        {
            if (live == null && create)
            {
                var go = new GameObject("[TimersManager]") { hideFlags = HideFlags.HideAndDontSave };
                DontDestroyOnLoad(go);
                live = go.AddComponent<TimersUpdater>();
            }
            return live == null ? null : live;
        }

        void Update()
        {
            foreach (var t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                if (!timers.Remove(t)) continue;
                if (ReferenceEquals(t.owner, null) || t.owner) t.callback();
            }
        }
    }
}
