/*
 * Keeps the player's consumable counts, owned equipment ids, per-attach-point equipment choices
 * and coin and gem totals in one lazily created shared instance. The instance is persisted as a
 * single JSON string in PlayerPrefs. The Instance getter creates it and loads it through
 * InitializeValues, which copies fields from a stored copy or starts with empty lists. The methods
 * that change the lists edit them and then call Save, which writes the whole object back under the
 * same key. Import pushes incoming JSON through that key, reloads, and rebuilds the SIS shop
 * database by replaying equipment purchases; Export returns the JSON that Save would store.
 */
using System;
using System.Collections.Generic;
using com.ootii.Messages;
using DarkTonic.CoreGameKit;
using DarkTonic.MasterAudio;
using DarkTonic.PlayMaker.Xml;
using Subscription.Serialization.JsonFx;
using Subscription.Serialization.JsonFx.Serialization.Resolvers;
using UnityEngine;

/// <summary>
/// Marked serializable for Unity's inspector; the JsonName attributes shorten the stored JSON keys
/// of the three lists to c, e and r.
/// </summary>
[System.Serializable]
public class InventoryMaintainer
{
    /// <summary>
    /// The object is created on first access and InitializeValues runs immediately, so callers get
    /// loaded data or empty, non-null lists.
    /// </summary>
    public static InventoryMaintainer Instance
    {
        get
        {
            if (instance==null)
            {
                instance = new InventoryMaintainer();
                instance.InitializeValues();
            }
            return instance;
        }
    }
    //consumables
    [JsonName("c")]
    [SerializeField]
    public List<ConsumableContainer> consumableItems;
    //equippables
    [SerializeField]
    [JsonName("e")]
    public List<string> equippableItems;
    //equipped
    [JsonName("r")]
    [SerializeField]
    public List<CurrentEquipmentContainer> currentEquipped;

    //currency
    public int coins;
    /// <summary>
    /// Save and InitializeValues store and restore the coin and gem totals together with the lists.
    /// </summary>
    public int gems;

    /// <summary>
    /// This is the backing field for Instance; it is null until the first access.
    /// </summary>
    private static InventoryMaintainer instance;

    //keys for playerprefs
    private string PREFS_CONSUMABLE_LIST = "PrefsConsumableList";
    /// <summary>
    /// Of these keys, only PREFS_ALL_ITEMS is read or written for data here; the other keys are
    /// only deleted in ResetData.
    /// </summary>
    private string PREFS_CONSUMABLE_COUNT = "PrefsConsumableCount";
    private string PREFS_EQUIPPABLE_LIST = "PrefsEquippableList";
    private string PREFS_CURRENT_EQUIPPED = "PrefsCurrentEquipped";
    /// <summary>
    /// All inventory data lives under this key as one serialized InventoryMaintainer.
    /// </summary>
    private string PREFS_ALL_ITEMS = "PrefsAllItems";

    /// <summary>
    /// The method copies field by field from a temporary deserialized object, so the existing
    /// Instance object is updated in place rather than replaced.
    /// </summary>
    public void InitializeValues()
    {
        if (PlayerPrefs.HasKey(PREFS_ALL_ITEMS))
        {
            // The deserializer builds a plain new object through the constructor, not through
            // Instance, so loading does not recurse into InitializeValues.
            InventoryMaintainer im = JsonReader.Deserialize<InventoryMaintainer>(PlayerPrefs.GetString(PREFS_ALL_ITEMS));
            coins = im.coins;
            consumableItems =im.consumableItems;
            currentEquipped = im.currentEquipped;
            equippableItems = im.equippableItems;
            gems = im.gems;

        }
        else
        {
            consumableItems = new List<ConsumableContainer>();
            equippableItems = new List<string>();
            currentEquipped=new List<CurrentEquipmentContainer>();
        }
        // JSON that omits a list key leaves that field null after the copy; these checks make
        // every list non-null before later Find, Contains and foreach calls.
        if (consumableItems == null)
        {
            consumableItems=new List<ConsumableContainer>();
        }
        if (equippableItems == null)
        {
            equippableItems = new List<string>();

        }
        if(currentEquipped==null)
            currentEquipped = new List<CurrentEquipmentContainer>();

        //consumable item list
        foreach (ConsumableContainer consumableContainer in consumableItems)
        {
        }
    }
    /// <summary>
    /// Publishes each consumable count both as a world variable string and as a message named after
    /// the upper-cased id. For example, itemId "potion" with count 3 gives the world variable value
    /// "potion|3" and the message "UPDATE_INVENTORY_POTION" with payload "POTION|0|3", sent with
    /// zero delay.
    /// </summary>
    public void SetInventoryValues()
    {
        foreach (ConsumableContainer consumableContainer in consumableItems)
        {
           WorldVariableLink.Instance.UpdateWorldVariable(consumableContainer.itemId+"|"+consumableContainer.itemCount, true);
           string values = consumableContainer.itemId.ToUpper() + "|" + 0 + "|" + consumableContainer.itemCount;
           MessageDispatcher.SendMessage(this, "UPDATE_INVENTORY_" + consumableContainer.itemId.ToUpper(), values, 0);
        }
    }
    /// <summary>
    /// The method returns the count of the first entry whose id matches ignoring case, or 0 when
    /// there is no match. A negative stored count, which UseConsumable can produce, is reported as
    /// 0; for example, a stored -2 returns 0.
    /// </summary>
    public int GetConsumableCount(string id)
    {
        int count = 0;
        foreach (ConsumableContainer consumableContainer in consumableItems)
        {
            if (consumableContainer.itemId.ToUpper() == id.ToUpper())
            {  
                count = consumableContainer.itemCount;
                break;
            }
        }
        if (count < 0)
        {
            count = 0;
        }
        return count;
    }
    /// <summary>
    /// For an existing id, amt is added with no floor, so a negative amt can push the count below
    /// zero. For a new id, a negative amt is clamped to 0, so a new entry never starts negative.
    /// The result is saved in both cases.
    /// </summary>
    public void UpdateConsumables(string id, int amt)
    {
        ConsumableContainer cc = consumableItems.Find(x => x.itemId.ToUpper() == id.ToUpper());
        if (cc != null)
        {
            Debug.Log("cc not null");
            consumableItems[consumableItems.IndexOf(cc)].itemCount += amt;
        }
        else
        {
            Debug.Log("cc IS null");

            if (amt < 0)
            {
                amt = 0;
            }
            cc = new ConsumableContainer();
            cc.itemId = id;
            cc.itemCount = amt;
            consumableItems.Add(cc);
        }
        Save();
    }
    /// <summary>
    /// Subtracts amt from the matching entry with no lower bound. An unknown id changes nothing,
    /// but Save still runs.
    /// </summary>
    public void UseConsumable(string id, int amt)
    {
        ConsumableContainer cc = consumableItems.Find(x => x.itemId.ToUpper() == id.ToUpper());
        if (cc != null)
        {
            consumableItems[consumableItems.IndexOf(cc)].itemCount -= amt;
        }
        Save();
    }
    /// <summary>
    /// Keeps one entry per attachPoint, matched exactly. Calling it with ("head", "hat_2") while
    /// "head" holds "hat_1" overwrites the entry; an unseen attach point appends a new pair.
    /// </summary>
    public void SetCurrentEquipment(string attachPoint,string equipmentId)
    {
        CurrentEquipmentContainer cc = currentEquipped.Find(x => x.attachPoint == attachPoint);
        if (cc != null)
        {
            currentEquipped[currentEquipped.IndexOf(cc)].equipmentId = equipmentId;
        }
        else
        {
            cc = new CurrentEquipmentContainer();
            cc.attachPoint = attachPoint;
            cc.equipmentId = equipmentId;
            currentEquipped.Add(cc);
        }
        Save();
    }
    /// <summary>
    /// The id is added only once, and duplicates are skipped. Save runs either way.
    /// </summary>
    public void AddEquipment(string id)
    {
        if (!equippableItems.Contains(id))
        {
            equippableItems.Add(id);
            TrackUnlockedItems();
        }
        Save();
    }

    private void TrackUnlockedItems()
    { 
        if (equippableItems.Count >= 30)
        {
        }
  }
    /// <summary>
    /// Matching here is exact and case-sensitive, unlike the consumable lookups.
    /// </summary>
    public bool HasEquipment(string id)
    {
        return equippableItems.Contains(id);
    }
    /// <summary>
    /// Matching ignores case, the same as GetConsumableCount.
    /// </summary>
    public bool HasConsumable(string id)
    {
        for (int i = 0; i < consumableItems.Count; i++)
        {
            if (consumableItems[i].itemId.ToUpper() == id.ToUpper())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Serializes the entire object, lists and currency alike, over the single PlayerPrefs entry.
    /// </summary>
    private void Save()
    {
        string jsonString = JsonWriter.Serialize(this);
        PlayerPrefs.SetString(PREFS_ALL_ITEMS, jsonString);
    }
    //destroy existing data, start new
    public void ResetData()
    {
       // After every key is removed, InitializeValues finds no stored data and empties the lists.
       // Its else branch does not touch coins or gems, so those keep their current in-memory
       // values.
       PlayerPrefs.DeleteKey(PREFS_CONSUMABLE_LIST);
       PlayerPrefs.DeleteKey(PREFS_CONSUMABLE_COUNT);
       PlayerPrefs.DeleteKey(PREFS_EQUIPPABLE_LIST);
       PlayerPrefs.DeleteKey(PREFS_CURRENT_EQUIPPED);
       PlayerPrefs.DeleteKey(PREFS_ALL_ITEMS);
        InitializeValues();
    }

    /// <summary>
    /// Saves the incoming data through a temporary instance, so it lands under the same key in
    /// re-serialized form. This instance then reloads from it, and the SIS database is cleared and
    /// re-initialized before the purchases are replayed.
    /// </summary>
    public void Import(string jsonString)
    {
        Debug.Log("import data: "+jsonString);
        
        InventoryMaintainer newInv = JsonReader.Deserialize<InventoryMaintainer>(jsonString);
        
        newInv.Save();

        InitializeValues();

        SIS.DBManager.ClearAll();
        SIS.DBManager.GetInstance().Init();
        
        // For each owned equipment id that resolves to a shop item, the item's listed Coins and
        // Gems price is credited before Purchase is called on it.
        foreach (string equip in equippableItems)
        {
            SIS.IAPItem item = SIS.ShopManager.GetIAPItem(equip);
            SIS.IAPObject iapObject = SIS.IAPManager.GetIAPObject(equip);
            if (item != null)
            {
                foreach (SIS.IAPCurrency curr in iapObject.virtualPrice)
                {
                    if (curr.name == "Coins")
                        SIS.DBManager.IncreaseFunds("Coins", curr.amount);
                    if (curr.name == "Gems")
                        SIS.DBManager.IncreaseFunds("Gems", curr.amount);
                }
                item.Purchase();
            }
        }
        // After the replay, the SIS fund totals are set from the Gems and Coins world variables
        // when those exist, overriding the balances the replay left.
        InGameWorldVariable gems = WorldVariableTracker.GetWorldVariable("Gems");
        if (gems != null)
            SIS.DBManager.SetFunds("Gems", gems.CurrentIntValue);

        InGameWorldVariable coins = WorldVariableTracker.GetWorldVariable("Coins");
        if (coins != null)
            SIS.DBManager.SetFunds("Coins", coins.CurrentIntValue);
    }
    /// <summary>
    /// Returns the same JSON that Save stores, but does not write it to PlayerPrefs.
    /// </summary>
    public string Export()
    {
        string jsonString = JsonWriter.Serialize(this);
        Debug.Log("export: " + jsonString);
        return jsonString;
    }
    public void Refresh()
    {

    }
}
/// <summary>
/// Holds one consumable id and its count, stored under the JSON keys itId and itCnt.
/// </summary>
[System.Serializable]
public class ConsumableContainer
{
    [JsonName("itId")]    
    [SerializeField]
    public string itemId;
    [SerializeField]
    [JsonName("itCnt")]    
    public int itemCount;
}
/// <summary>
/// Maps one attach point to the id of the equipment placed there, stored under the JSON keys atPt
/// and eqId.
/// </summary>
[System.Serializable]
public class CurrentEquipmentContainer
{
    // A head
    [SerializeField]
    [JsonName("atPt")]
    public string attachPoint;
    // A hat
    [SerializeField]
    [JsonName("eqId")]
    public string equipmentId;

}
