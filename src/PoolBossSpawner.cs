using DarkTonic.CoreGameKit;
using UnityEngine;

/// <summary>
/// Spawns prefabs through PoolBoss at this object's position and rotation.
/// </summary>
public class PoolBossSpawner : MonoBehaviour
{
    public void SpawnPrefab(Transform prefab)
    {
        PoolBoss.Spawn(prefab, transform.position, transform.rotation);
    }
}
