/*
 * Asset holding one enemy list for each of easy, medium and hard.
 */
using UnityEngine;

public class ModeList : ScriptableObject
{
    public EnemyList easy, medium, hard;
}
