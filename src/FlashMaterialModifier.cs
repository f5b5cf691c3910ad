/*
 * Flashes a renderer by driving a fill-phase float and a fill color on its material. Instant mode
 * blinks a fixed number of times; gradual mode ping-pongs the fill over a duration. Flash stops
 * any running flash and zeroes the fill before starting a new one. Both routines leave the fill at
 * 0 when they finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlashMaterialModifier : MonoBehaviour
{
	private const int DefaultFlashCount = 3;

    [EasyEditor.Inspector(group = "Gradual Flash(er) Settings")]
    [SerializeField]
	private float duration;
	
    [SerializeField]
	private Renderer myRend;

	private float internalTimer;
	
    private Coroutine flashRoutine;


    public bool isInstant = true;

    [Space]
    [SerializeField]
	private Color flashColor = Color.white;
    [SerializeField]
    private float fillAmount = 0.5f;
    
    [EasyEditor.Inspector(group = "Instant Flash Settings")]
    [SerializeField]
    private int flashCount = DefaultFlashCount;
	[SerializeField, Range(1/120f, 1f/15)]
	private float interval = 1f/60;
    [SerializeField]
    private float timeMultiplier = 1f;

    [EasyEditor.Inspector(group = "General Settings")]
    [SerializeField]
	private string fillPhaseProperty = "_FillPhase";
    [SerializeField]
    private string fillColorProperty = "_FillColor";
	
	/// <summary>
	/// A second Flash interrupts the one still running before it starts.
	/// </summary>
	public void Flash()
	{
        InterruptEffect();
        if (isInstant)
        {
            flashRoutine = StartCoroutine(InstantFlashRoutine());
        }
        else
        {
            flashRoutine = StartCoroutine(GradualFlashRoutine(duration));
        }
	}

	public void InterruptEffect()
	{
		if(flashRoutine != null)
			StopCoroutine(flashRoutine);
		myRend.SetMaterialPropertyFloatValue(fillPhaseProperty, 0);
	}

	IEnumerator InstantFlashRoutine()
	{
		// A negative count is written back to the default of 3; a count of zero stays and produces
		// no blinks.
		if(flashCount < 0)
			flashCount = DefaultFlashCount;
		
		var wait = new WaitForSeconds(interval);
		// Each blink spends two intervals, so three blinks at the default 1/60 s interval take
		// about 0.1 s of scaled time.
		for(int i=0; i<flashCount; i++)
		{
			myRend.SetMaterialColorValue(fillColorProperty, flashColor);
			myRend.SetMaterialPropertyFloatValue(fillPhaseProperty, fillAmount);
			yield return wait;
			
			myRend.SetMaterialPropertyFloatValue(fillPhaseProperty, 0);
			yield return wait;
		}
		yield return null;
	}

	IEnumerator GradualFlashRoutine(float duration)
	{
		float internalTimer = 0f;
		float halfDuration = duration/2f;
		for(;;)
		{
			internalTimer += Time.deltaTime;
			
			// PingPong bounces between 0 and fillAmount. With fillAmount 0.5 and timeMultiplier 1,
			// the fill reaches 0.5 at 0.5 s and returns to 0 at 1 s.
			float value = 0f;
            // PingPong follows this flash's own timer, and the loop ends once the duration has
            // passed.
            value = Mathf.PingPong(internalTimer * timeMultiplier, fillAmount);

            myRend.SetMaterialPropertyFloatValue(fillPhaseProperty, value);
			
			yield return new WaitForEndOfFrame();

			if(internalTimer >= duration)
				break;
		}
		myRend.SetMaterialPropertyFloatValue(fillPhaseProperty, 0f);
	}
}
