/*
 * Asset holding a mini-boss's health, speed, normal and special damage, coin reward, drop bag and
 * prefab, plus timings for spawning minions.
 */
using UnityEngine;

public class MiniBossStats : ScriptableObject{
    public int vit; // health
    public float speed;

    [SpaceAttribute]
    public int normalDamage;
    public int specialDamage;

    [SpaceAttribute]
    public int coinsEarned;
    public EnemyDropBag dropBag;


    [SpaceAttribute]
    public Transform MiniBossPrefab;

    /// <summary>
    /// All the minion timings are in seconds; the defaults give 10 s between sets, 0.5 s for each
    /// delay and at most 3 minions.
    /// </summary>
    [Header("Minion Spawning")]
    
    [Tooltip("Seconds to wait before an enemy can try to spawn another set. IDEAL VALUE not less than 10")]
    public float spawnRate = 10.0F;

    [Tooltip("Seconds to wait before starting to spawn a new minion/set of minions")]
    [SpaceAttribute]
    public float startDelay = 0.5F;

    [Tooltip("Seconds to wait before ending summon state")]
    public float endDelay = 0.5F;

    [Tooltip("Seconds to wait before spawning the next minion in a set")]
    [SpaceAttribute]
    public float spawnDelay = 0.5F;

    [Tooltip("Maximum number of minions in scene")]
    public int maxSpawned = 3;

}
