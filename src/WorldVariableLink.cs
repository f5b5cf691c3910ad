/*
 * Connects Core GameKit world variables to the shop's data. Init collects base item ids from the
 * virtual consumable products. AddListeners subscribes to change messages for coins, gems, high
 * score and each of those items, plus generic "UpdateItem" messages. Coin and gem changes are
 * copied into DBManager funds and rebroadcast as shop messages, while item changes become
 * inventory adjustments through InventoryMaintainer. UpdateWorldVariable and UpdateInventory take
 * "name|value" strings and apply or forward them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;
using DarkTonic.CoreGameKit;
using SIS;
using GarleLin;

/// <summary>
/// Link world variables to menus and UI helpers.
/// </summary>
public class WorldVariableLink : MonoBehaviour
{
    private UpdateItemData localItemData;

    /// <summary>
    /// Backing field for Instance, filled on the first access.
    /// </summary>
    private static WorldVariableLink instance;

    private List<string> availableItems = null;
    public bool shouldIgnoreInitValueAssignment;

    // Has the game read data from DB?
    [HideInInspector]
    public bool hasReadFromDB;

    /// <summary>
    /// Global singleton instance.
    /// </summary>
    public static WorldVariableLink Instance
    {
        get
        {
            if (instance == null)
            {
                // An existing component in the scene is preferred; a new GameObject is created
                // only when none is found.
                instance = FindObjectOfType(typeof(WorldVariableLink)) as WorldVariableLink;

                if (instance == null)
                {
                    GameObject managerGO = new GameObject();
                    instance = managerGO.AddComponent<WorldVariableLink>();
                    // AddComponent already runs Awake, which calls Init, so Init runs twice here.
                    // Each run rebuilds the list from scratch, so the result is the same.
                    instance.Init();
                }
            }

            return instance;
        }
    }

    public void Init()
    {
        /* get all items */
        availableItems = new List<string>();

        // Without an IAPManager instance the list stays empty, so AddListeners later adds no
        // per-item listeners.
        if(SIS.IAPManager.GetInstance() != null)
        {
            List<SIS.IAPGroup> allGroups = SIS.IAPManager.GetInstance().IAPs;

            for(int i = 0; i < allGroups.Count; i++)
            {
                SIS.IAPGroup group = allGroups[i];

                for(int j = 0; j < group.items.Count; j++)
                {
                    SIS.IAPObject item = group.items[j];
                    if(item.type == IAPType.consumableVirtual)
                    {
                        // Keeps the part before the first underscore, so "potion_5" and
                        // "potion_10" both give "potion", which is added once.
                        string[] strSplit = item.id.Split('_');
                        if(!availableItems.Contains(strSplit[0]))
                        {
                            availableItems.Add(strSplit[0]);
                        }
                    }
                }
            }
        }
    }

    public List<string> GetAvailableItems()
    {
        return availableItems;
    }

    void Awake()
    {
        Init();
    }

    void OnEnable()
    {
        // Messages sent after enabling but before the coroutine resumes reach none of these
        // handlers.
        StartCoroutine(WaitThenAddListeners());
    }

    IEnumerator WaitThenAddListeners()
    {
        yield return new WaitForSeconds(0);
        AddListeners();
    }

    public void AddListeners()
    {
        MessageDispatcher.AddListener("UpdateItem", OnUpdateItem);

        MessageDispatcher
           .AddListener("WORLD_VARIABLE_CHANGED_COINS", OnUpdateCoins, true);
        MessageDispatcher
           .AddListener("WORLD_VARIABLE_CHANGED_GEMS", OnUpdateGems, true);
        MessageDispatcher
           .AddListener("WORLD_VARIABLE_CHANGED_HIGHSCORE", OnUpdateHighScore, true);

        foreach (string itemId in availableItems)
        {
            // The message type is upper-cased here. OnUpdateVarItem maps it back to this id.
            MessageDispatcher.AddListener("WORLD_VARIABLE_CHANGED_" + itemId.ToUpper(), OnUpdateVarItem, true);
        }
    }



    void OnDisable()
    {
        MessageDispatcher.RemoveListener("UpdateItem", OnUpdateItem);
        MessageDispatcher.RemoveListener("WORLD_VARIABLE_CHANGED_COINS", OnUpdateCoins);
        MessageDispatcher.RemoveListener("WORLD_VARIABLE_CHANGED_GEMS", OnUpdateGems);
        MessageDispatcher
           .RemoveListener("WORLD_VARIABLE_CHANGED_HIGHSCORE", OnUpdateHighScore, true);
        foreach (string itemId in availableItems)
        {
            MessageDispatcher.RemoveListener("WORLD_VARIABLE_CHANGED_" + itemId.ToUpper(), OnUpdateVarItem, true);
        }
    }

    void OnUpdateVarItem(IMessage message)
    {
        // This leaves the upper-case id, such as "POTION", which Find maps back to the stored
        // "potion"; if no stored id matches, itemId becomes null.
        string itemId = message.Type.Replace("WORLD_VARIABLE_CHANGED_", string.Empty);
        itemId = availableItems.Find(id => id.ToUpper() == itemId);
        Debug.Log("parsing for: " + itemId);
        WorldVariableData<int> data = (WorldVariableData<int>) message.Data;
        // Passes the difference between the world variable and the held count: a new value of 7
        // with 4 held passes 3.
        int amount = InventoryMaintainer.Instance.GetConsumableCount(itemId);
        InventoryMaintainer.Instance.UpdateConsumables(itemId, data.newValue - amount);
    }

    void OnUpdateItem(IMessage message)
    {
        Debug.Log("OnUpdateItem called");
        UpdateItemData data = (UpdateItemData) message.Data;
        // changedValue is passed on unchanged as the adjustment.
        InventoryMaintainer.Instance.UpdateConsumables(data.itemId, data.changedValue);
    }

    void OnUpdateCoins(IMessage message)
    {
        // Ignores the message payload and rereads the "Coins" variable; if the variable is
        // missing, both the save and the broadcast are skipped.
        InGameWorldVariable coinContainer = WorldVariableTracker.GetWorldVariable("Coins");
        if (coinContainer != null)
        {
            DBManager.SetFunds("Coins", coinContainer.CurrentIntValue);
            MessageDispatcher.SendMessage(this, "SHOP_DB_COINS_UPDATED", coinContainer.CurrentIntValue, 0);
        }
    }

    void OnUpdateHighScore(IMessage message)
    {
        // The as cast gives null for a payload of another type instead of throwing.
        WorldVariableData<int> data = message.Data as WorldVariableData<int>;
    }

    void OnUpdateGems(IMessage message)
    {
        InGameWorldVariable gemContainer =
            WorldVariableTracker.GetWorldVariable("Gems");
        if (gemContainer != null)
        {
            DBManager.SetFunds("Gems", gemContainer.CurrentIntValue);
            MessageDispatcher.SendMessage(this, "SHOP_DB_GEMS_UPDATED", gemContainer.CurrentIntValue, 0);
        }
    }

    /// <summary>
    /// Payload expected in "UpdateItem" messages: the item id and the amount passed to
    /// InventoryMaintainer.UpdateConsumables.
    /// </summary>
    [System.Serializable]
    public class UpdateItemData
    {

        public string itemId;
        public int changedValue;
    }

    /// <summary>
    /// Input is "VariableName|number". With "Gems|5" and isDirect true the variable is set to 5;
    /// otherwise 5 is added, so 20 becomes 25. An unknown name does nothing, while a known name
    /// with no "|" or a non-numeric value throws.
    /// </summary>
    public void UpdateWorldVariable(string itemIdAndValue, bool isDirect)
    {
        Debug.Log("Updating : " + itemIdAndValue);
        string[] strSplit = itemIdAndValue.Split('|');
        var worldVariable = DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(strSplit[0]);
        if (worldVariable != null)
        {
            if (isDirect)
            {
                worldVariable.SetIntValueIfAllowed(int.Parse(strSplit[1]));
            }
            else
            {
                worldVariable.SetIntValueIfAllowed(worldVariable.CurrentIntValue + int.Parse(strSplit[1]));
            }
        }
    }

    /// <summary>
    /// For "potion|3" this sends message type "UPDATE_INVENTORY_POTION" with data "potion|0|3";
    /// input without "|" throws at strSplit[1].
    /// </summary>
    public void UpdateInventory(string itemIdAndValue)
    {
        string[] strSplit = itemIdAndValue.Split('|');
        Debug.Log(strSplit[0] + ":" + strSplit[1]);
        /* send msg */
        MessageDispatcher.SendMessage(this, "UPDATE_INVENTORY_" + strSplit[0].ToUpper(), strSplit[0] +"|0|" + strSplit[1], 0);
    }
}
