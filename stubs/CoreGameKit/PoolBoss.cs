// Stand-in for Core GameKit's PoolBoss: lets the game's scripts run here without the plug-in.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>Pools of clones, one per prefab name, kept on a hidden scene object. A prefab that has no
    /// pool yet gets one on its first Spawn.</summary>
    public class PoolBoss : MonoBehaviour
    {
        static PoolBoss instance;
        readonly Dictionary<string, PoolItemInfo> items = new Dictionary<string, PoolItemInfo>();
        readonly Dictionary<Transform, PoolItemInfo> owners = new Dictionary<Transform, PoolItemInfo>();

        static PoolBoss Instance
        {
            get
            {
                if (!instance) instance = FindObjectOfType<PoolBoss>();
                if (!instance) instance = new GameObject("PoolBoss") { hideFlags = HideFlags.HideInHierarchy }.AddComponent<PoolBoss>();
                return instance;
            }
        }

        static PoolItemInfo ItemFor(Transform prefab)
        {
            var boss = Instance;
            if (!boss.items.TryGetValue(prefab.name, out var info)) boss.items[prefab.name] = info = new PoolItemInfo();
            return info;
        }

        /// <summary>For the host, as a scene's PoolBoss settings would: makes the prefab's pool with
        /// that many despawned clones ready.</summary>
        public static void AddPoolItem(Transform prefab, int preloadInstances)
        {
            var info = ItemFor(prefab);
            for (int i = 0; i < preloadInstances; i++)
            {
                var clone = Instantiate(prefab);
                clone.gameObject.SetActive(false);
                info.despawned.Add(clone);
                Instance.owners[clone] = info;
            }
        }

        /// <summary>Reuses a despawned clone of the prefab (found by name) or makes a new one, placed and active.</summary>
        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            if (prefab == null) { Debug.LogError("PoolBoss: no prefab to spawn."); return null; }
            var info = ItemFor(prefab);
            info.Prune();
            Transform clone;
            if (info.despawned.Count > 0)
            {
                clone = info.despawned[0];
                info.despawned.RemoveAt(0);
                clone.SetParent(parent);
                clone.position = position;
                clone.rotation = rotation;
            }
            else
            {
                clone = parent != null ? Instantiate(prefab, position, rotation, parent) : Instantiate(prefab, position, rotation);
                Instance.owners[clone] = info;
            }
            info.spawned.Add(clone);
            clone.gameObject.SetActive(true);
            return clone;
        }

        /// <summary>Deactivates a pooled clone and keeps it for reuse; anything else is destroyed.</summary>
        public static void Despawn(Transform clone)
        {
            if (clone == null) return;
            if (!Instance.owners.TryGetValue(clone, out var info)) { Destroy(clone.gameObject); return; }
            if (!info.spawned.Remove(clone)) return;
            info.despawned.Add(clone);
            clone.gameObject.SetActive(false);
        }

        public static void DespawnAllOfPrefab(Transform prefab)
        {
            if (prefab == null || !Instance.items.TryGetValue(prefab.name, out var info)) return;
            info.Prune();
            foreach (var clone in info.spawned.ToArray()) Despawn(clone);
        }

        /// <summary>The pool of the prefab with that name, or null when there is none.</summary>
        public static PoolItemInfo PoolItemInfoByName(string prefabName)
        {
            Instance.items.TryGetValue(prefabName ?? "", out var info);
            info?.Prune();
            return info;
        }
    }

    public class PoolItemInfo
    {
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public List<Transform> SpawnedClones { get { Prune(); return spawned; } }
        public List<Transform> DespawnedClones { get { Prune(); return despawned; } }

        /// <summary>Forgets clones destroyed meanwhile.</summary>
        internal void Prune()
        {
            spawned.RemoveAll(t => t == null);
            despawned.RemoveAll(t => t == null);
        }
    }
}
