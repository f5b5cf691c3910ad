/*
 * Produces a short hit-stop by lowering Time.timeScale for a stretch of real time, then restoring
 * it to 1. A request is ignored unless CanFreeze is true and no freeze is running. The shorter
 * overloads fill in the serialized duration and scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FreezeFrame : MonoBehaviour
{
	[SerializeField]
	private float duration;
	[SerializeField][Range(0f,1f)]
	private float freezeTimeScale;
    private bool canFreeze;
	private Coroutine coApplyFreezeFrame;

    public bool CanFreeze
    {
        get
        {
            return canFreeze;
        }
        set
        {
            canFreeze = value;
        }
    }

	public void StartFreezeFrame ()
	{
		StartFreezeFrame(duration);
	}

	public void StartFreezeFrame (float duration)
	{
		StartFreezeFrame(duration, freezeTimeScale);
    }

    public void StartFreezeFrame(float duration, float freezeTimeScale)
    {
        if (!canFreeze)
            return;

        if(coApplyFreezeFrame == null)
            coApplyFreezeFrame = StartCoroutine(CoApplyFreezeFrame(duration, freezeTimeScale));
    }

    IEnumerator CoApplyFreezeFrame (float duration, float freezeTimeScale)
	{
		Time.timeScale = freezeTimeScale;
		// A realtime wait is needed because a scaled wait would stretch while time is slowed, and
		// with a scale of 0 it would never finish.
		yield return new WaitForSecondsRealtime(duration);
		Time.timeScale = 1f;
		coApplyFreezeFrame = null;
	}

	/// <summary>
	/// Stops the running freeze and puts Time.timeScale back to 1.
	/// </summary>
	public void InterruptFreezeFrame ()
	{
		if(coApplyFreezeFrame == null)
			return;
		
		StopCoroutine(coApplyFreezeFrame);
		Time.timeScale = 1f;
		coApplyFreezeFrame = null;
	}
}
