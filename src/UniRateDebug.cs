/*
 * Log accepts any message and discards it, since its body is empty.
 */
using UnityEngine;

public class UniRateDebug
{
    public static void Log(object message)
    {
    }
}
