/*
 * Reports the value of one attribute, chosen by ident, for each item equipped on a named character
 * UI. CoStart waits a frame and then waits for the character UI to become active. For each
 * equipped item it loads the item's actor, waits for its class and raises OnFoundAttribute once
 * per matching attribute. It runs at Start and again whenever the character UI adds an item,
 * through the handler subscribed in OnEnable and removed in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using plyGame;
using plyGame.Data;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class AttributeEquippedDispatcher : MonoBehaviour
    {
        [SerializeField] private string attributeIdent; 
        [SerializeField] private string characterUIName;
        [SerializeField] private Actor actor;

        private void Start()
        {
            StartCoroutine(CoStart());
        }

        private void OnEnable()
        {
            var inventory = SceneSingleton<PlayerInventoryManager>.instance;
            var characterUI = inventory.GetCharacterUI(characterUIName);
            characterUI.OnAddedItem += CharacterUI_ItemEquipped;
        }

        private void OnDisable()
        {
            var inventory = SceneSingleton<PlayerInventoryManager>.instance;
            var characterUI = inventory.GetCharacterUI(characterUIName);
            characterUI.OnAddedItem -= CharacterUI_ItemEquipped;
        }

        IEnumerator CoStart()
        {
            // Deferred by one frame so the singleton lookup happens after other objects' Start.
            yield return null;

            var inventory = SceneSingleton<PlayerInventoryManager>.instance;
            var characterUI = inventory.GetCharacterUI(characterUIName);

            yield return new WaitUntil(() => characterUI.gameObject.activeSelf);

            var equippables = characterUI.equippableSlots;
            foreach (var e in equippables)
            {
                var item = (UpgradeableItem)e.slot.item;
                if (item == null) continue;

                var itemActor = SceneSingleton<ActorItemManager>.instance.Load(item.name);
                
                yield return new WaitUntil(() => itemActor.actorClass != null);
                
                // Awake must be called.
                yield return null;
                yield return null;

                foreach ( var att in itemActor.actorClass.attributes)
                {
                    if (att.def.ident != attributeIdent) continue;
                    
                    Debug.Log("Found-Attribue: " + att.def.ident + " value: " + att.Value);
                    // The value is cast to int; listeners get one call per equipped item carrying
                    // the attribute, so several such items mean several calls.
                    OnFoundAttribute?.Invoke((int)att.Value);
                }
            }
        }

        void CharacterUI_ItemEquipped(IEnumerable<Devdog.InventoryPro.InventoryItemBase> items, uint amount, bool cameFromCollection)
        {
            StartCoroutine(CoStart());
        }

        [System.Serializable]
        public class FoundAttributeEvent : UnityEvent<int> { }
            
        public FoundAttributeEvent OnFoundAttribute;
        
    }
}
