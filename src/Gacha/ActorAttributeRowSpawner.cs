/*
 * Rebuilds the attribute rows for one actor. Repaint first despawns all pooled rows, then looks
 * the actor up by id and spawns one ActorAttributeRow under this transform for each attribute
 * whose screen name is not excluded.
 */
using System.Collections.Generic;
using PathologicalGames;
using plyGame;
using UnityEngine;

namespace Gacha
{
    public class ActorAttributeRowSpawner : MonoBehaviour
    {
        [SerializeField] private SpawnPool pool;
        [SerializeField] private ActorAttributeRow prefab;
        [SerializeField] private List<string> excludedAttributes;

        public void Repaint(string id)
        {
            Empty();

            var actor = SceneSingleton<ActorItemManager>.instance.Find(id);
            var attributes = actor.actorClass.attributes;

            for(var i = 0; i < attributes.Count; i++)
            {
                var att = attributes[i];
                // Exclusion matches screenName, the same text the row shows, not the attribute
                // ident.
                if (excludedAttributes.Exists(x => x == att.def.screenName)) continue;
                
                var t     = pool.Spawn(prefab.transform);
                t.SetParent(this.transform);

                var row = t.GetComponent<ActorAttributeRow>();
                Debug.Log("sn: " + att.def.shortName + " scnName: " + att.def.screenName);
                // Only the first sprite of the attribute definition becomes the row icon.
                row.Init(att.def.screenName, att.Value.ToString(), att.def.sprites[0]);
            }
        }

        public void Empty()
        {
            pool.DespawnAll();
        }
    }
}
