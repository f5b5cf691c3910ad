/*
 * Fires onTimerTick from a coroutine, first after initialDelay and then every repeatDelay. It
 * stops when tickLimit ticks have run or when StopTimer is called. StartTimer resets the remaining
 * count from tickLimit. StopTimer clears the running flag and halts the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class TimerTickEvent : MonoBehaviour {

    [SerializeField]
    UnityEvent onTimerTick;

    [SerializeField]
    bool playOnAwake;

    [SerializeField]
    float initialDelay;

    [SerializeField]
    float repeatDelay;

    [SerializeField]
    [Tooltip("Maximum amount of ticks allowed when starting the timer. Set to -1 for infinity.")]
    int tickLimit;

    bool isTimerRunning;
    int tickCount;
    Coroutine timerRoutine;

    private void Start()
    {
        isTimerRunning = false;

        if (playOnAwake)
        {
            StartTimer();
        }
    }

    public void StartTimer()
    {
        isTimerRunning = true;
        // tickCount counts down the remaining ticks. With -1, the pre-decrement goes to -2, -3 and
        // so on and never reaches 0, so the ticks are unlimited.
        tickCount = tickLimit;
        timerRoutine = StartCoroutine(TimerTick());
    }

    public void StopTimer()
    {
        isTimerRunning = false;
        // The null check makes StopTimer do nothing harmful when no timer was started.
        if (timerRoutine != null)
        {
            StopCoroutine(timerRoutine);
            timerRoutine = null;
        }
    }

    IEnumerator TimerTick()
    {
        yield return new WaitForSeconds(initialDelay);

        while(isTimerRunning)
        {
            onTimerTick.Invoke();

            // With tickLimit 3, the count goes 2, 1, 0 over three ticks, then the loop breaks
            // without the trailing wait.
            if(--tickCount == 0)
            {
                break;
            }
            yield return new WaitForSeconds(repeatDelay);
        }
    }
}
