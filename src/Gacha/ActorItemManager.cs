using System.Collections.Generic;
using Devdog.InventoryPro;
using plyGame;
using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// Keeps one plyGame actor per collection item, made from the item's actorPrefab and named
    /// after the item, so its level, experience and attributes load from and save with the
    /// plyGame session.
    /// </summary>
    public class ActorItemManager : SceneSingleton<ActorItemManager>
    {
        protected Dictionary<string, Actor> actors = new Dictionary<string, Actor>();

        /// <summary>
        /// The actor of an item in the collection (any inventory or character); null when the
        /// player does not own the item.
        /// </summary>
        public Actor Find(string itemId)
        {
            Actor actor;
            if (actors.TryGetValue(itemId, out actor) && actor != null) return actor;

            var item = FindItem(itemId);
            if (item == null) return null;
            if (InventoryManager.Find(item.ID, true) == null && !SceneSingleton<PlayerInventoryManager>.instance.Exists(item.ID))
                return null;

            return Load(itemId);
        }

        /// <summary>
        /// Makes the item's actor if it is not made yet and loads its saved state from the active
        /// save slot; null when the item or its actorPrefab is unknown.
        /// </summary>
        public Actor Load(string itemId)
        {
            Actor actor;
            if (actors.TryGetValue(itemId, out actor) && actor != null) return actor;

            var item = FindItem(itemId);
            if (item == null || item.actorPrefab == null)
            {
                Debug.Log("actor-prefab not found: " + itemId);
                return null;
            }

            var t = Instantiate(item.actorPrefab, transform);
            t.name = itemId;
            t.gameObject.SetActive(true);
            actor = t.GetComponent<Actor>();
            actor.Load(actor.Name());
            actors[itemId] = actor;
            return actor;
        }

        protected UpgradeableItem FindItem(string itemId)
        {
            foreach (var item in ItemManager.instance.sceneItemDatabase.items)
            {
                if (item != null && item.name == itemId) return item as UpgradeableItem;
            }
            return null;
        }
    }
}
