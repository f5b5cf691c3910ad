using UnityEngine;

/// <summary>
/// Boss settings asset: health, reward, tornado attack, teleport pattern and drops.
/// </summary>
public class BossStats :  ScriptableObject
{
    [Header("Basic Stats")]
    public int vit = 100; // health
    public int coinsEarned = 5;
    public float chargeTime = 5;

    [Header("Tornado Stats")]
    public int damage = 10;
    public int duration = 5;
    public int hitsPerDuration = 7;
    public int radius = 5;
    
    [Header("Teleportation Stats")]
    public int teleportSpeed = 4; // Movement from one place to another
    public int maxTeleportCount = 3; // Max number of times to teleport at the same spot
    public int intervalBetweenPoints = 1;
    public int minTeleportCount;

    public Transform BossPrefab;

    [Header("Drops")]
    public EnemyDropBag dropBag;
}
