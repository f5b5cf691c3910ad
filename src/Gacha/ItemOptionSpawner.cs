using PathologicalGames;
using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// Spawns option prefabs from a named pool under this transform.
    /// </summary>
    public class ItemOptionSpawner : MonoBehaviour
    {
        [SerializeField] private string spawnPool;
        [SerializeField] private Transform optionPrefab;

        public void Spawn()
        {
            var o = PoolManager.Pools[spawnPool].Spawn(optionPrefab);
            // Reparents the spawned instance's parent, not the instance itself.
            o.parent.SetParent(this.transform);
        }

        public void Despawn()
        {
            PoolManager.Pools[spawnPool].Despawn(optionPrefab);
        }
    }
}
