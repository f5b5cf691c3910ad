/*
 * Ramps a "_Level" material float, held in the sibling display's myMPB, up toward 1 or down toward
 * 0. It moves in steps of increaseAmount every dissolutionRate seconds. Each call starts a new
 * coroutine from the current level and stops at the first step at or past the bound. From 0 with
 * the default step and rate, that is about 20 steps over about 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SectorBlockerDisplay))]
public class SectorBlockerDissolve : MonoBehaviour
{
    [SerializeField]
    private Renderer myRend;
    [SerializeField]
    private SectorBlockerDisplay myDisplay;

    public float dissolutionRate = 0.05f;
    public float increaseAmount = 0.05f;


    public void IncreaseDissolution()
    {
        StartCoroutine(_DissolveAtRate());
    }

    public void DeccreaseDissolution()
    {
        StartCoroutine(_UndissolveAtRate());
    }

    public void ResetMaterialValues()
    {
        myRend.SetMaterialPropertyFloatValue("_Level", 0f, myDisplay.myMPB);
    }

    IEnumerator _DissolveAtRate()
    {
        float level = myRend.GetMaterialFloatValue("_Level", myDisplay.myMPB);

        // The level is read once at the start, so two ramps running together each write their own
        // copy in turn.
        while(level < 1)
        {
            level += increaseAmount;
            myRend.SetMaterialPropertyFloatValue("_Level", level, myDisplay.myMPB);
            yield return new WaitForSeconds(dissolutionRate);
        }
    }

    IEnumerator _UndissolveAtRate ()
    {
        float level = myRend.GetMaterialFloatValue("_Level", myDisplay.myMPB);
        while (level > 0)
        {
            level -= increaseAmount;
            myRend.SetMaterialPropertyFloatValue("_Level", level, myDisplay.myMPB);
            yield return new WaitForSeconds(dissolutionRate);
        }
    }

}
