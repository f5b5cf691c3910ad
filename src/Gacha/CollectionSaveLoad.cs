/*
 * Saves an item collection through a PlayerPrefs saver a short delay after its contents change.
 * The add and remove handlers set a dirty flag and schedule SaveInvoked after saveInterval
 * seconds. The first pending call saves and clears the flag. Later calls find it cleared and do
 * nothing, unless another change has set it again.
 */
using EasyEditor;

namespace Gacha
{
    using System.Collections;
    using Devdog.InventoryPro;
    using UnityEngine;

    public class CollectionSaveLoad : MonoBehaviour
    {
        [SerializeField] private bool isSaveOnDestroy;
        [SerializeField] private PlayerPrefsCollectionSaverLoader provider;
        [SerializeField] private ItemCollectionBase collection;

        [SerializeField] private float saveInterval = 1f;
        protected bool isSave;

        private void Awake()
        {
        }

        private void OnEnable()
        {
            collection.OnAddedItem += AddedItem;
            collection.OnRemovedItem += RemovedItem;
        }

        /// <summary>
        /// Removing a handler that OnDisable already removed has no effect in C#, so both
        /// unsubscriptions can run in turn.
        /// </summary>
        private void OnDestroy()
        {
            collection.OnAddedItem -= AddedItem;
            collection.OnRemovedItem -= RemovedItem;
        }

        private void OnDisable()
        {
            collection.OnAddedItem -= AddedItem;
            collection.OnRemovedItem -= RemovedItem;
        }

        public void RemovedItem(InventoryItemBase item, uint itemID, uint slot, uint amount)
        {
            isSave = true;
            // Invoke finds SaveInvoked by its name string, so renaming that method stops the
            // delayed save without any compile error.
            Invoke("SaveInvoked", saveInterval);
        }

        public void AddedItem(System.Collections.Generic.IEnumerable<InventoryItemBase> items, uint amount, bool cameFromCollection)
        {
            isSave = true;
            Invoke("SaveInvoked", saveInterval);
        }

        [Inspector]
        public void Save()
        {
            provider.Save();
        }
        
        [Inspector]
        public void Load()
        {
            provider.Load();
        }

        public void SaveInvoked()
        {
            if (!isSave) return;
            Save();
            isSave = false;
        }

        IEnumerator CoSave()
        {
            while (true)
            {
                yield return new WaitForSeconds(saveInterval);
                if (isSave)
                {
                    Save();
                    isSave = false;
                }
            }
        }
    }
}
