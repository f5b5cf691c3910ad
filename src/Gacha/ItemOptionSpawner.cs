/*
 * Spawns option objects from a named pool under this transform and records them, so Despawn can
 * return each one and clear the list.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

namespace Gacha
{
    public class ItemOptionSpawner : MonoBehaviour
    {
        [SerializeField] private string spawnPool;
        [SerializeField] private Transform optionPrefab;
        private readonly List<Transform> options = new List<Transform>();

        public void Spawn()
        {
            // The pool is looked up by name on every call.
            var o = PoolManager.Pools[spawnPool].Spawn(optionPrefab);
            o.SetParent(this.transform);
            options.Add(o);
        }

        public void Despawn()
        {
            foreach (var o in options)
                PoolManager.Pools[spawnPool].Despawn(o);
            options.Clear();
        }
    }
}
