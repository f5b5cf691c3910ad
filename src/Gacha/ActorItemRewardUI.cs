/*
 * Shows an actor item won as a reward, then feeds it experience one point at a time. Repaint adds
 * the item to the inventory if the player lacks it and shows the "new" badge or the amount label
 * to match. It also stores the id and amount and repaints the shared ActorItem view.
 * StartAnimation reads the id and amount that Repaint stored, so it must come after it. The
 * coroutine then raises XP point by point, stops at max level, saves the game session, broadcasts
 * ACTOR_ITEM_UPDATED with the id and fires OnFinished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using Devdog.General;
using Devdog.InventoryPro;
using plyGame;
using plyGame.Data;
using plyGame.UI;
using GarleLin;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TMPro;


namespace Gacha
{
    public class ActorItemRewardUI : MonoBehaviour
    {
        [Serializable]
        public class RepaintEvent : UnityEvent<string> { }
        [SerializeField] private RectTransform newItem;
        [SerializeField] private FormattedText    amountText;
        [SerializeField] private float            updateExperienceDelay;
        [SerializeField] private float            barSmoothDuration;
        [SerializeField] private ActorItem actorItem;

        public UnityEvent OnFinished;

        protected int amount;
        protected string itemId;

        protected bool isFinishedBarSmooth;

        public RepaintEvent OnRepaint;
        
        /// <summary>
        /// Returns true only when a new copy of the named UpgradeableItem was added. It returns
        /// false when the name is not in the scene database, or when an item with that ID is
        /// already held, and in that case it destroys the copy.
        /// </summary>
        protected bool AddItemCollection(string id)
        {
            Debug.Log("Add-Item: " + id);
            var itemDb = new List<InventoryItemBase>();
            itemDb.AddRange(ItemManager.instance.sceneItemDatabase.items);
            var item = (UpgradeableItem)itemDb.Find(x => x.name == id);
            if (item == null)
            {
                Debug.Log("inventory-pro-item is null: " + id);
                return false;
            }
            
            // A copy is instantiated under this object with stack size 1, so the database entry
            // itself is never handed to the inventory.
            item = GameObject.Instantiate(item, this.transform);
            item.currentStackSize = 1;

            // An item counts as owned if InventoryManager finds it or if any player's character UI
            // holds its ID.
            var instance = InventoryManager.Find(item.ID, true);
            if (instance == null)
            {
                if (!SceneSingleton<PlayerInventoryManager>.instance.Exists(item.ID))
                {
                    InventoryManager.AddItem(item);
                    return true;
                }
                else
                {
                    Destroy(item.gameObject);
                    return false;
                }
            }
            else
            {
                Destroy(item.gameObject);
                return false;
            }
        }

        public void StartAnimation()
        {
            StartCoroutine(CoExperience(itemId, amount));
        }

        public void BarFinished()
        {
            isFinishedBarSmooth = true;
        }
        
        IEnumerator CoExperience(string id, int amount)
        {
            var actor = SceneSingleton<ActorItemManager>.instance.Load(id);
            yield return new WaitUntil(() => actor.actorClass != null);

            var add = amount;
            
            while (add > 0)
            {
                var prevLevel = actor.actorClass.currLevel;
                var exp = actor.actorClass.XP;

                if (actor.actorClass.maxLevel == actor.actorClass.currLevel)
                {
                    actorItem.Repaint();
                    break;
                }

                // XP spanned by the current level, e.g. LevelToXP(4)=300 minus LevelToXP(3)=200
                // gives 100; currentExp is progress within that span.
                var expNextLevel = actor.actorClass.LevelToXP(actor.actorClass.currLevel + 1) -
                                   actor.actorClass.LevelToXP(actor.actorClass.currLevel);
                var currentExp = (int) exp.Value - actor.actorClass.LevelToXP(actor.actorClass.currLevel);

                isFinishedBarSmooth = false;
                
                // The bar is drawn one point ahead; after half a second the real XP is raised to
                // match and the view repainted.
                actorItem.RepaintBar(currentExp + 1, expNextLevel, true);
                
                yield return new WaitForSeconds(0.5f);

                exp.ChangeBaseValueBy(1);
                actorItem.Repaint();
                yield return new WaitForSeconds(updateExperienceDelay);
                add--;
            }
            
            GameGlobal.SaveGameSession();

            MessageDispatcher.SendMessageData("ACTOR_ITEM_UPDATED", id);
            OnFinished?.Invoke();
        }

        public void Repaint(string id, int amount)
        {
            var isNew = AddItemCollection(id);
            if (isNew)
            {
                amountText.gameObject.SetActive(false);
                newItem.gameObject.SetActive(true);
            }
            else
            {
                amountText.gameObject.SetActive(true);
                newItem.gameObject.SetActive(false);
            }

            this.amount = amount;
            this.itemId = id;
            
            actorItem.Repaint(id);

            OnRepaint?.Invoke(id);
        }
    }
}
