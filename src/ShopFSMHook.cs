/*
 * Bridges shop item buttons and the shop's PlayMaker FSM. UI events on an object that carries an
 * IAPItem copy its id, title, description and icon into named FSM variables, set FSM states, send
 * FSM events and handle equipping. The ShopLink is found by a scene search at Start and searched
 * again on demand while it is still null. Several methods take one string of FSM variable names
 * separated by pipes. Equipping updates the SIS selection and the persistent InventoryMaintainer
 * record, then rebuilds the shop and its button.
 */
using System;
using HutongGames.PlayMaker;
using com.ootii.Messages;
using DarkTonic.MasterAudio;
using SIS;
using UnityEngine;
using UnityEngine.UI;

public class ShopFSMHook : MonoBehaviour
{
    [Serializable]
    public class AfterPreviewSelect : UnityEngine.Events.UnityEvent<string>
    {
    }
    private ShopLink shopLink;

    public AfterPreviewSelect afterPreviewSelected;

    private void Start()
    {
        shopLink = FindObjectOfType<ShopLink>();
    }

    /// <summary>
    /// val names five FSM variables in order: id, title, description, image and button, as in
    /// "ItemId|Title|Desc|Icon|Btn". The button variable is always set to "BUY".
    /// </summary>
    public void SetFSMVariable(string val)
    {
        string[] splitItems=val.Split('|');
        string itemId = gameObject.GetComponent<IAPItem>().productId;
        string itemTitle = gameObject.GetComponent<IAPItem>().title.text;
        string itemDescription = gameObject.GetComponent<IAPItem>().description.text;
        Image itemImage = gameObject.GetComponent<IAPItem>().icon;
        string buttonText = string.Empty;

        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();

        FsmString idVar = shopLink.shopFsm.FsmVariables.FindFsmString(splitItems[0]);
        idVar.Value=itemId;

        FsmString titleVar =shopLink.shopFsm.FsmVariables.FindFsmString(splitItems[1]);
        titleVar.Value=itemTitle;

        FsmString descVar =shopLink.shopFsm.FsmVariables.FindFsmString(splitItems[2]);
        descVar.Value=itemDescription;

        FsmObject imageVar = shopLink.shopFsm.FsmVariables.FindFsmObject(splitItems[3]);
        imageVar.Value = itemImage.sprite;

        FsmString buttonVar=shopLink.shopFsm.FsmVariables.FindFsmString(splitItems[4]);
        buttonVar.Value = "BUY";
    }

    /// <summary>
    /// Unlike most methods here, this method and SendFSMEvent skip the null lookup, so they depend
    /// on Start having found the ShopLink.
    /// </summary>
    public void SetFSMState(string newState)
    {
        shopLink.shopFsm.Fsm.SetState(newState);
    }
    public void SendFSMEvent(string sendEvent)
    {
        shopLink.shopFsm.SendEvent(sendEvent);
    }
    /// <summary>
    /// Broadcasts a SetSkin message with this item's product id, to preview it.
    /// </summary>
    public void SetPreviewSkin()
    {
        string itemId = gameObject.GetComponent<IAPItem>().productId;
        MessageDispatcher.SendMessage(this, "SetSkin", itemId, 0);
    }

    /// <summary>
    /// Reads a product id from the named FSM string and passes it to the ShopLink's button setup.
    /// </summary>
    public void SetShopButton(string fsmVar)
    {
        //gets an fsm var, then uses it to do the shop button
        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();

        FsmString itemId = shopLink.shopFsm.FsmVariables.FindFsmString(fsmVar);
        shopLink.SetShopButton(itemId.Value);

    }
    public void SetShopButton()
    {
        string itemId = gameObject.GetComponent<IAPItem>().productId;

        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();

        shopLink.SetShopButton(itemId);
    }
    /// <summary>
    /// fsmVars is "itemIdVar|attachVar". The item is marked selected in the database and the shop
    /// UI, then InventoryMaintainer records the attach point with that item and saves.
    /// </summary>
    public void SetSelected(string fsmVars)
    {
        string[] splitString = fsmVars.Split('|');
        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();
        FsmString itemId = shopLink.shopFsm.FsmVariables.FindFsmString(splitString[0]);
        DBManager.SetToSelected(itemId.Value, true);
        IAPItem iapItem = ShopManager.GetIAPItem(itemId.Value);
        iapItem.IsSelected(true);

        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();
        FsmString attach = shopLink.shopFsm.FsmVariables.FindFsmString(splitString[1]);
        InventoryMaintainer.Instance.SetCurrentEquipment(attach.Value, itemId.Value);
    }
    /// <summary>
    /// The equipment type is the product id up to its first underscore, so "hat_red" gives "hat";
    /// an id with no underscore gives the whole id.
    /// </summary>
    public void SetEquipmentType(string equipType)
    {
        string itemId = gameObject.GetComponent<IAPItem>().productId;
        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();
        FsmString equipTypeVar = shopLink.shopFsm.FsmVariables.FindFsmString(equipType);
        equipTypeVar.Value=itemId.Split('_')[0];



    }
    public void SetEquipmentType(string equipType, string value)
    {
        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();
        FsmString equipTypeVar = shopLink.shopFsm.FsmVariables.FindFsmString(equipType);
        equipTypeVar.Value = value;
    }
    /// <summary>
    /// The action depends on shopLink.currType. SELL only switches to the price color state. USE
    /// expects "typeVarName|typeValue" and stores the type first, because SetSelected then reads
    /// the fixed variables ItemId and EquipmentType. The shop is then rebuilt and its button
    /// refreshed.
    /// </summary>
    public void HandleEquipButton(string equipData)
    {

        if (shopLink == null)
            shopLink = FindObjectOfType<ShopLink>();

        EquipmentShopButtons.ItemsType eqType=shopLink.currType;

        switch (eqType)
        {
            case EquipmentShopButtons.ItemsType.SELL:
                SetFSMState("Set Price Color");
                break;
            case EquipmentShopButtons.ItemsType.USE:
                string[] splitItems = equipData.Split('|');
                
                MasterAudio.PlaySoundAndForget("vo_onyok_bagay", 1f, 1f, 0f, null);
                SetEquipmentType(splitItems[0],splitItems[1]);
                SetSelected("ItemId|EquipmentType");
                
                shopLink.ReInitShop();
                SetShopButton("ItemId");

                break;
        }
    }
}
