/*
 * Animates a dissolve effect by stepping the renderer's material float "_Level" toward 1 or back
 * toward 0 in coroutines. Each coroutine moves the level by increaseAmount, then waits
 * dissolutionRate seconds. ResetMaterialValues sets the level straight to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DissolveMaterialModifier : MonoBehaviour {

    [SerializeField]
    Renderer myRend;
    /// <summary>
    /// Seconds waited between steps, not an amount per second.
    /// </summary>
    public float dissolutionRate = 0.05f;
    public float increaseAmount = 0.05f;

    //Dissolve
    public void IncreaseDissolution()
    {
        StartCoroutine(_DissolveAtRate());
    }

    //Undissolve
    public void DeccreaseDissolution()
    {
        StartCoroutine(_UndissolveAtRate());
    }

    public void ResetMaterialValues()
    {
        myRend.SetMaterialPropertyFloatValue("_Level", 0f);
    }

    /// <summary>
    /// Starts from the current level, so calling it partway through continues from there. The last
    /// step can pass 1: steps of 0.3 from 0 give 0.3, 0.6, 0.9 and then 1.2.
    /// </summary>
    IEnumerator _DissolveAtRate()
    {
        var level = myRend.GetMaterialFloatValue("_Level");

        while (level < 1f)
        {
            level += increaseAmount;
            myRend.SetMaterialPropertyFloatValue("_Level", level);
            yield return new WaitForSeconds(dissolutionRate);
        }
    }

    /// <summary>
    /// Mirrors the dissolve loop, so the final value can drop below 0.
    /// </summary>
    IEnumerator _UndissolveAtRate()
    {
        var level = myRend.GetMaterialFloatValue("_Level");

        while (level > 0f)
        {
            level -= increaseAmount;
            myRend.SetMaterialPropertyFloatValue("_Level", level);
            yield return new WaitForSeconds(dissolutionRate);
        }
    }


}
