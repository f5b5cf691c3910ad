/*
 * Stores a DateTime in PlayerPrefs as its tick count written as text, and reads it back.
 */
using UnityEngine;
using System;

public class UniRatePlayerPrefs
{
    public static void SetDate(string key, DateTime value)
    {
        long ticks = value.Ticks;
        PlayerPrefs.SetString(key, ticks.ToString());
    }

    public static DateTime GetDate(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        long ticks = 0L;
        if (long.TryParse(stored, out ticks))
        {
            return new DateTime(ticks);
        }
        // An entry that does not parse as a long yields DateTime.MaxValue instead.
        return DateTime.MaxValue;
    }
}
