/*
 * Rebuilds an actor's attribute bonuses from the items equipped on its character UI. Both paths
 * first zero the simple bonus of each non-excluded attribute. Then, for each equipped
 * UpgradeableItem, they load its actor and add each non-excluded attribute value to this actor's
 * attribute with the same ident. CoStart does this once at Start, waiting for the actor class, an
 * active character UI and each item's class, then fires OnInited. ForceUpdateActorBonusValues does
 * the same in one call with no waiting, so those classes must already be loaded.
 */
using System.Collections;
using System.Collections.Generic;
using plyGame;
using plyGame.Data;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class EquippedItemStatInit : MonoBehaviour
    {
        [SerializeField] private plyGame.Actor actor;
        [SerializeField] private List<string> excludeAttributes;

        public UnityEvent OnInited;

        private void Start()
        {
            StartCoroutine(CoStart());
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Zeroing first keeps bonuses from piling up when the totals are rebuilt more than once.
        /// </summary>
        protected void ClearActorBonusValues()
        {
            foreach (var att in actor.actorClass.attributes)
            {
                if (excludeAttributes.Exists(x => x == att.def.ident)) continue;
                
                var actorAtt = actor.actorClass.GetAttribute(att.def.ident);
                actorAtt.SetSimpleBonus(0);
            }
        }

        public void ForceUpdateActorBonusValues()
        {
            ClearActorBonusValues();
            
            var inventory = SceneSingleton<PlayerInventoryManager>.instance;
            // The character UI is found by the actor's name, which must equal one player character
            // UI's collectionName.
            var characterUI = inventory.GetCharacterUI(actor.Name());

            var equippables = characterUI.equippableSlots;
            foreach (var e in equippables)
            {
                var item = (UpgradeableItem)e.slot.item;
                if (item == null) continue;

                var itemActor = SceneSingleton<ActorItemManager>.instance.Load(item.name);
                
                foreach (var att in itemActor.actorClass.attributes)
                {
                    if (excludeAttributes.Exists(x => x == att.def.ident)) continue;
                 
                    var actorAtt = actor.actorClass.GetAttribute(att.def.ident);
                    // Bonuses add up across items, e.g. two items with Attack 5 and 3 leave a
                    // simple bonus of 8.
                    actorAtt.ChangeSimpleBonus((int)att.Value);
                }   
            }
        }

        IEnumerator CoStart()
        {
            yield return new WaitUntil(() => actor.actorClass != null);

            // Two extra frames, as in the equipped-attribute reader, give the loaded components
            // time to run Awake.
            yield return null;
            yield return null;
            
            ClearActorBonusValues();
            
            var inventory = SceneSingleton<PlayerInventoryManager>.instance;
            var characterUI = inventory.GetCharacterUI(actor.Name());

            yield return new WaitUntil(() => characterUI.gameObject.activeSelf);
            
            yield return null;

            var equippables = characterUI.equippableSlots;
            foreach (var e in equippables)
            {
                var item = (UpgradeableItem)e.slot.item;
                if (item == null) continue;

                var itemActor = SceneSingleton<ActorItemManager>.instance.Load(item.name);

                yield return new WaitUntil(() => itemActor.actorClass != null);
                
                yield return null;
                
                foreach (var att in itemActor.actorClass.attributes)
                {
                    if (excludeAttributes.Exists(x => x == att.def.ident)) continue;
                    
                    var actorAtt = actor.actorClass.GetAttribute(att.def.ident);
                    actorAtt.ChangeSimpleBonus((int)att.Value);
                }   
            }
            
            OnInited?.Invoke();
        }

        void CharacterUI_ItemEquipped(IEnumerable<Devdog.InventoryPro.InventoryItemBase> items, uint amount, bool cameFromCollection)
        {
            StartCoroutine(CoStart());
        }
    }
}
