/*
 * Asset holding a special enemy's health, speed, prefab and drop bag.
 */
using UnityEngine;

public class SpecialEnemyStats : ScriptableObject
{
    public int vit; // health
    public float speed;

    public Transform enemyPrefab;
    public EnemyDropBag dropBag;
}
