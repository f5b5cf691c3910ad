/*
 * Asset holding a list of wave sets, an integer maximum amount and a special-enemy chance between
 * 0 and 1.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemyWaveSetBag : ScriptableObject
{
    [SerializeField]
    private int maxAmountFromBag;
    /// <summary>
    /// Range limits inspector edits to 0..1, and the property setter clamps code writes the same
    /// way, e.g. 1.4 becomes 1 and -0.2 becomes 0.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    private float specialEnemyChance = .1f;
    [SerializeField]
    private List<EnemyWaveSet> enemyWaveSets;

    public float SpecialEnemyChance { get => specialEnemyChance; set => specialEnemyChance = Mathf.Clamp(value, 0, 1); }
    /// <summary>
    /// No bounds are applied to this value.
    /// </summary>
    public int MaxAmountFromBag { get => maxAmountFromBag; set => maxAmountFromBag = value; }
    public List<EnemyWaveSet> EnemyWaveSets { get => enemyWaveSets; set => enemyWaveSets = value; }

    public List<EnemyWaveSet> GetEnemyWaveSets()
    {
        return enemyWaveSets;
    }

    public List<EnemyWaveSet> CopyEnemyWaveSets()
    {
        return new List<EnemyWaveSet>(enemyWaveSets);
    }
}
