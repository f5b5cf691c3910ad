/*
 * Prepares a shop screen according to shopType. It restores the selected skin from SIS data, shows
 * one shop button and routes finished purchases into InventoryMaintainer by item type.
 * UpdateCounters walks every IAP item of every group when consumables are in scope. The P and O
 * keys trigger an import of an empty string and an export of the inventory.
 */
using System;
using System.Collections.Generic;
using SIS;
using UnityEngine;
using com.ootii.Messages;
public class ShopInitializer : MonoBehaviour
{
    public string defaultSkinName;
    [Serializable]
    public class AfterSetSkinEvent : UnityEngine.Events.UnityEvent<string>
    {
    }

    public AfterSetSkinEvent afterSetSkin;
    [Serializable]
    public class AddShopListener: UnityEngine.Events.UnityEvent
    {
    }
    //determines what shop list to init
    public enum ShopTypeRequired
    {
        CONSUMABLE,
        EQUIPPABLE,
        BOTH
    }

    public ShopTypeRequired shopType;

    //to determine which buttons to switch off as per shop
    public GameObject[] shopButtons;

    public AddShopListener addEquippableListeners;
    public AddShopListener addConsumableListeners;

    public string equippableGroupName="Costumes";
    public string consumableGroupName = "Items";

	public void Start ()
	{
	}



    private void OnEnable()
    {
    }

    /// <summary>
    /// Activates only the button at idxToEnable and deactivates the rest; an index outside the
    /// array turns all of them off.
    /// </summary>
    private void SetupButton(int idxToEnable)
    {
        for (int i = 0; i < shopButtons.Length; i++)
        {
            if (i == idxToEnable)
            {
                shopButtons[i].SetActive(true);
            }
            else
            {
                shopButtons[i].SetActive(false);
            }
        }


    }
    /// <summary>
    /// Runs only for CONSUMABLE or BOTH, resolving the shop item of each object in every IAP group.
    /// </summary>
    public void UpdateCounters()
    {
        if (shopType == ShopTypeRequired.CONSUMABLE || shopType == ShopTypeRequired.BOTH)
        {
            List<IAPGroup> groups = IAPManager.GetInstance().IAPs;
            int cnt = 0;

            for (int i = 0; i < groups.Count; i++)
            {
                IAPGroup group = groups[i];
                for (int j = 0; j < group.items.Count; j++)
                {
                    IAPObject iapObject = group.items[j];
                    IAPItem iapItem = ShopManager.GetIAPItem(iapObject.id);
                }
            }
        }
    }

    /// <summary>
    /// Runs only for EQUIPPABLE or BOTH. If no selection is recorded under equippableGroupName,
    /// defaultSkinName is used; otherwise the first selected id is reapplied. In either case the
    /// skin is marked selected in the database and the UI, and afterSetSkin receives the chosen id.
    /// </summary>
    public void SetInitialSkin()
    {
        if (shopType != ShopTypeRequired.EQUIPPABLE && shopType!=ShopTypeRequired.BOTH)
            return;

        Dictionary<string, List<string>> allSelected = DBManager.GetAllSelected();

        if (!allSelected.ContainsKey(equippableGroupName) || allSelected[equippableGroupName].Count == 0)
        {
            DBManager.SetToSelected(defaultSkinName, true);
            IAPItem defaultSkin = ShopManager.GetIAPItem(defaultSkinName);
            defaultSkin.IsSelected(true);

            afterSetSkin.Invoke(defaultSkinName);
        }
        else
        {

            List<string> selectedSkins = allSelected[equippableGroupName];

            DBManager.SetToSelected(selectedSkins[0], true);

            IAPItem selectedSkin = ShopManager.GetIAPItem(selectedSkins[0]);
            selectedSkin.IsSelected(true);

            afterSetSkin.Invoke(selectedSkins[0]);
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            InventoryMaintainer.Instance.Import(string.Empty);
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            InventoryMaintainer.Instance.Export();
        }
    }
    public void HandleSuccessfulPurchase(string id)
    {
        IAPItem iap = null;
        // The lookup runs only when a ShopManager exists; otherwise iap stays null and the
        // inventory is left unchanged.
        if (ShopManager.GetInstance())
        {
            iap = ShopManager.GetIAPItem(id);
        }

        Debug.Log("item : " + iap);
        if (iap != null)
        {
            // A nonConsumableVirtual item is recorded as owned equipment and a consumableVirtual
            // item adds one to its count; other types change nothing. Export then runs in every
            // case, logging the current JSON.
            if (iap.type == IAPType.nonConsumableVirtual)
            {
                InventoryMaintainer.Instance.AddEquipment(id);
            }

            if (iap.type == IAPType.consumableVirtual)
            {
                InventoryMaintainer.Instance.UpdateConsumables(id, 1);
            }
            
        }

        InventoryMaintainer.Instance.Export();
    }


}
