using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the areas around a mini-boss from which it can be attacked; FindNearestAttackArea picks the
/// nearest of them.
/// </summary>
public class AttackAreaFinder : MonoBehaviour
{
    public List<GameObject> attackAreas = new List<GameObject>();
}
