/*
 * Checks that world variables, store funds, a text label and the inventory stay in step across
 * three scenarios. Each test builds its objects with Make, which sets serialized fields before the
 * object wakes. It then drives changes through the variable link, PlayMaker actions or the
 * inventory, and reads each side back. Two engine frames are run before the link is used.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using DarkTonic.CoreGameKit;
using GarleLin;
using SIS;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J9FundsTests : Scene
    {
        /// <summary>
        /// Both the int and float starting values get the same number, so one helper serves either
        /// variable type. The variable is then read back from the tracker by name once the
        /// component is awake.
        /// </summary>
        static InGameWorldVariable Var(string name, int value, WorldVariableTracker.VariableType type = WorldVariableTracker.VariableType.Int)
        {
            Make<WorldVariable>(name, ("startingValue", value), ("startingValueFloat", (float)value), ("varType", type));
            return WorldVariableTracker.GetWorldVariable(name);
        }

        static void AddHat()
        {
            // The hat costs 30 Coins. Later asserts that funds stay at 155 and 5 after import,
            // which shows that restoring the purchase does not charge this price.
            IAPManager.AddProduct("Hats", new IAPObject { id = "hat_red", type = IAPType.nonConsumableVirtual,
                virtualPrice = new List<IAPCurrency> { new IAPCurrency { name = "Coins", amount = 30 } } });
            var shop = Make<ShopManager>("Shop");
            Make<IAPItem>("hat_red", ("productId", "hat_red")).transform.SetParent(shop.transform);
        }

        [Fact]
        public void ACoinsChangeReachesTheFundsAndTheInventoryComesBackAfterExportResetImport()
        {
            var coins = Var("Coins", 100);
            Var("Gems", 5);
            Make<WorldVariableDispatcher>("CoinsDispatcher", ("variableName", "Coins"));
            var text = new GameObject("CoinsText").AddComponent<TextMeshProUGUI>();
            Make<WorldVariableListenerTMPProInt>("CoinsLabel", ("textMesh", text), ("prefix", "x"), ("variableName", "Coins"));
            AddHat();
            var link = WorldVariableLink.Instance;
            EngineHost.Frames(2);

            // With the false flag, the 50 is added to the current funds: 100 + 50 = 150. The
            // dispatcher carries the change to the label as prefix plus value, "x150".
            link.UpdateWorldVariable("Coins|50", false);
            Assert.Equal(150, DBManager.GetFunds("Coins"));
            Assert.Equal("x150", text.text);

            var fsm = Make<PlayMakerFSM>("Fsm");
            // Adding the Gems value to Coins gives 150 + 5 = 155. With isAdd false, the next call
            // sets the Gems funds to the variable's 5 instead of adding.
            fsm.Enter(new SetFundsAction { worldVariableName = "Gems", currency = "Coins", isAdd = true });
            Assert.Equal(155, DBManager.GetFunds("Coins"));
            fsm.Enter(new SetFundsAction { worldVariableName = "Gems", currency = "Gems", isAdd = false });
            Assert.Equal(5, DBManager.GetFunds("Gems"));
            fsm.Enter(new UpdateCurrency());  // the funds go back into the world variables
            Assert.Equal(("x155", 155), (text.text, coins.CurrentIntValue));

            var inventory = InventoryMaintainer.Instance;
            inventory.ResetData();
            inventory.UpdateConsumables("potion", 3);
            inventory.AddEquipment("hat_red");
            inventory.SetCurrentEquipment("head", "hat_red");
            var saved = inventory.Export();
            inventory.ResetData();
            Assert.Equal(0, inventory.GetConsumableCount("potion"));

            inventory.Import(saved);
            // The upper-cased id still finds the 3 potions, so consumable lookup ignores case.
            Assert.Equal(3, inventory.GetConsumableCount("POTION"));
            Assert.True(inventory.HasEquipment("hat_red"));
            Assert.Equal("hat_red", inventory.currentEquipped[0].equipmentId);
            Assert.True(DBManager.isPurchased("hat_red"));
            Assert.Equal((155, 5), (DBManager.GetFunds("Coins"), DBManager.GetFunds("Gems")));
        }

        [Fact]
        public void AFloatChangeIsSentUnderItsUpperCasedName()
        {
            var speed = Var("Speed", 2, WorldVariableTracker.VariableType.Float);
            Make<WorldVariableDispatcher>("SpeedDispatcher", ("variableName", "Speed"));
            WorldVariableData<float> heard = null;
            // Float changes are sent under the upper-cased variable name and carry both the old
            // and new value, here 2 and 2.5.
            MessageDispatcher.AddListener("WORLD_VARIABLE_CHANGED_SPEED", m => heard = (WorldVariableData<float>)m.Data, true);
            speed.CurrentFloatValue = 2.5f;
            Assert.Equal((2.5f, 2f), (heard.newValue, heard.oldValue));
        }

        [Fact]
        public void AVariableChangeReachesTheConsumablesAndTheCloudSaveCarriesThem()
        {
            Var("Coins", 100);
            var potion = Var("potion", 0);
            IAPManager.AddProduct("Items", new IAPObject { id = "potion_5", type = IAPType.consumableVirtual });
            Make<WorldVariableDispatcher>("PotionDispatcher", ("variableName", "potion"));
            var link = WorldVariableLink.Instance;
            InventoryMaintainer.Instance.ResetData();
            EngineHost.Frames(2);
            // With the true flag, the variable's 4 becomes the consumable count.
            link.UpdateWorldVariable("potion|4", true);
            Assert.Equal(4, InventoryMaintainer.Instance.GetConsumableCount("potion"));
            Make<PlayMakerFSM>("Fsm").Enter(new UpdateWorldVariables { itemId = "potion_5" });  // a bought 5-pack adds
            Assert.Equal((9, 9), (potion.CurrentIntValue, InventoryMaintainer.Instance.GetConsumableCount("potion")));
            // The inventory keeps the id it was registered under, so its values go back to the variable.
            InventoryMaintainer.Instance.UpdateConsumables("potion", 1);
            // UpdateConsumables adds rather than sets: 9 + 1 = 10, which SetInventoryValues then
            // writes to the variable.
            InventoryMaintainer.Instance.SetInventoryValues();
            Assert.Equal(10, potion.CurrentIntValue);

            var save = new ProfileSaveData();
            // Reading Inventory captures the current contents before the reset, and assigning it
            // back restores the 10 potions.
            var inventory = save.Inventory;
            InventoryMaintainer.Instance.ResetData();
            save.Inventory = inventory;
            Assert.Equal(10, InventoryMaintainer.Instance.GetConsumableCount("potion"));
        }
    }
}
