using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Counts down the actions a tutorial step needs and reports once when none are left.
/// </summary>
public class CountChecker : MonoBehaviour
{
    [SerializeField] private int count;
    [SerializeField] private UnityEvent onCountReached = null;

    public void ReduceCount()
    {
        count--;
        if (count == 0)
        {
            onCountReached.Invoke();
        }
    }
}
