// Stand-in for PoolManager's PoolManager and SpawnPool: lets the game's scripts run here without the plug-in.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>The active SpawnPools by name.</summary>
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    /// <summary>A pool in the scene, listed in PoolManager.Pools under poolName (the GameObject's name when
    /// that is empty) from Awake until it is destroyed. Clones go under the pool's transform unless a
    /// parent is given, and despawned ones wait there inactive for reuse.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        readonly List<Transform> spawned = new List<Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        string listedAs;

        void Awake()
        {
            listedAs = string.IsNullOrEmpty(poolName) ? name : poolName;
            PoolManager.Pools[listedAs] = this;
        }

        void OnDestroy()
        {
            if (listedAs != null && PoolManager.Pools.TryGetValue(listedAs, out var p) && p == this) PoolManager.Pools.Remove(listedAs);
        }

        public Transform Spawn(GameObject prefab) { return Spawn(prefab.transform, null); }
        public Transform Spawn(GameObject prefab, Transform parent) { return Spawn(prefab.transform, parent); }
        public Transform Spawn(Transform prefab) { return Spawn(prefab, null); }
        public Transform Spawn(Transform prefab, Transform parent)
        {
            if (parent == null) parent = transform;
            Transform clone = null;
            foreach (var pair in prefabOf)
                if (pair.Value == prefab && pair.Key != null && !spawned.Contains(pair.Key)) { clone = pair.Key; break; }
            if (clone == null)
            {
                clone = Instantiate(prefab, parent);
                prefabOf[clone] = prefab;
            }
            else clone.SetParent(parent, false);
            spawned.Add(clone);
            clone.gameObject.SetActive(true);
            return clone;
        }

        public void Despawn(Transform instance)
        {
            if (instance == null || !spawned.Remove(instance))
            {
                Debug.LogWarning("SpawnPool " + listedAs + ": " + (instance ? instance.name : "null") + " was not spawned by this pool.");
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
        }

        public void DespawnAll()
        {
            foreach (var t in spawned.ToArray()) if (t != null) Despawn(t);
            spawned.Clear();
        }
    }
}
