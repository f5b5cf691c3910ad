/*
 * Turns inventory slot events into inspector UnityEvents. Each repaint reports either the item's
 * name or an empty slot. Opening the context menu can show the gacha inventory's menu with info
 * and equip callbacks, and it then reports the item name. The owning InventoryUI is looked up
 * among the parent objects on first use and cached.
 */
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class UpgradeableItemCollectionSlot : ItemCollectionSlotUI
    {
        [System.Serializable]
        public class RepaintEvent : UnityEvent<string> { }
        [System.Serializable]
        public class EmptyEvent : UnityEvent { }

        [System.Serializable]
        public class TriggerContexMenuEvent : UnityEvent<string> { }

        public RepaintEvent OnRepaint;
        public EmptyEvent OnEmpty;
        public TriggerContexMenuEvent OnTriggerContextMenu;


        public UnityEvent OnEquip;
        public UnityEvent OnInfo;

        private InventoryUI _inventory;

        [SerializeField] 
        private bool isShowContext = true;

        protected override void Awake()
        {
            base.Awake();

            // This is set after base.Awake, so it wins over whatever the base initialisation
            // assigns.
            useCustomUpdate = false;
        }

        private void Start()
        {

        }

        public InventoryUI inventory
        {
            get
            {
                // The result is cached only once a match is found. Until then every access
                // searches the parents again, inactive ones included, and logs a warning.
                if (_inventory == null)
                {
                    var inventories = GetComponentsInParent<InventoryUI>(true);
                    if (inventories.Length > 0)
                    {
                        _inventory = inventories[0];
                    }
                }

                if (_inventory == null)
                    Debug.LogWarning("No InventoryUI found in parent of InventoryUIItemWrapperVendor! You can only use the *WrapperVendor in a vendor collection.", transform);
                return _inventory;
            }
        }

        public override void TriggerContextMenu()
        {
            if (item == null)
                return;

            if (isShowContext)
            {
                // The found inventory must carry a GachaInventoryUI, and the menu's info and equip
                // choices come back through the two callbacks below.
                inventory.GetComponent<GachaInventoryUI>().contextMenu.Show(item.name, this.rectTransform(), OnInfoCallback, OnEquipCallback);
            }
            OnTriggerContextMenu?.Invoke(item.name);
        }

        protected void OnEquipCallback()
        {
            OnEquip?.Invoke();
        }

        protected void OnInfoCallback()
        {
            OnInfo?.Invoke();
        }

        public override void Repaint()
        {
            base.Repaint();

            if(item != null)
            {
                OnRepaint?.Invoke(item.name);
            }
            else
            {
                OnEmpty?.Invoke();
            }

        }

    }
}
