using UnityEngine;

public static class FloatExtensions
{
    /// <summary>
    /// A fraction as a whole percentage: 0.3 gives 30.
    /// </summary>
    public static int FloatPercentageToInt(this float value)
    {
        return Mathf.RoundToInt(value * 100f);
    }
}
