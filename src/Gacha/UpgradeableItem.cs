/*
 * An equippable inventory item that holds effect prefabs and an actor prefab, and using it does
 * nothing but return zero.
 */
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine;

namespace Gacha
{
    public class UpgradeableItem : EquippableInventoryItem
    {
        public List<GameObject> specialEffectsPrefabs;
        public Transform actorPrefab;
		
        
        public override int Use()
		{
			return default;
		}
    }
}
