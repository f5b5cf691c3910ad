using System;
using UnityEngine;

/// <summary>
/// Time helpers for the hero training timer that CharacterTraining keeps in PlayerPrefs.
/// </summary>
public static class TimeUtility
{
    /// <summary>
    /// The stored training end time (a DateTime.ToBinary string) less the unbiased time now; negative once it has
    /// passed.
    /// </summary>
    public static TimeSpan RemainingTime()
    {
        var end = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(LaLunaPlayerPrefKeys.TrainingDuration, "0")));
        return end - UnbiasedTime.Instance.Now();
    }
}
