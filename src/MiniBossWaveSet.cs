/*
 * Asset holding a list of mini-boss variant sets, returned as the live list.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniBossWaveSet : ScriptableObject
{
    [SerializeField]
    private List<MiniBossVariants> miniBossWaveSet;

    public List<MiniBossVariants> GetMiniBossWaves(){
        return miniBossWaveSet;
    }
}
