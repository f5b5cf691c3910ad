// Stand-in for Ultimate Status Bar: lets the game's scripts run here without the plug-in. Keeps each status's
// fill (current over max) for the host to read; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UltimateStatusBar : MonoBehaviour
{
    readonly Dictionary<string, float> fills = new Dictionary<string, float>();

    public void UpdateStatus(float currentValue, float maxValue) { UpdateStatus("", currentValue, maxValue); }

    public void UpdateStatus(string statusName, float currentValue, float maxValue)
    {
        fills[statusName ?? ""] = maxValue == 0f ? 0f : Mathf.Clamp01(currentValue / maxValue);
    }

    /// <summary>For the host: the fill of a status (the bar's own status when no name is given), 0 to 1.</summary>
    public float GetFill(string statusName = "") { return fills.TryGetValue(statusName ?? "", out var f) ? f : 0f; }
}
