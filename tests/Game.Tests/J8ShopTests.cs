/*
 * Covers shop purchases with SIS funds and PlayMaker actions. Catalogue registers the products and
 * sets the coin and gem balances. Run enters an action in a new FSM, and Ev returns the last event
 * that FSM received. CostumeShop lays out one row per costume from an inactive pooled row. The
 * tests cover skin buying and selection across a restart, funds and gem conversion, gem top-ups
 * through the shop link, and capped consumable packs alongside a real-money coin bag.
 */
using System.Collections.Generic;
using GarleLin;
using HutongGames.PlayMaker;
using PathologicalGames;
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J8ShopTests : Scene
    {
        static readonly FsmEvent Y = FsmEvent.GetFsmEvent("Y"), N = FsmEvent.GetFsmEvent("N");

        // The catalogue asset: two skins, a consumable and its 3-pack (capped at 6), a real-money coin bag.
        static void Catalogue(int coins, int gems = 0)
        {
            // Items become consumable virtual products and costumes non-consumable ones. Each
            // virtual product carries a requirement on "bomb" with target 6, and is priced in
            // coins.
            foreach (var (group, id, price) in new[] { ("Costumes", "skin_a", 100), ("Costumes", "skin_b", 100), ("Items", "bomb", 10), ("Items", "bomb_3", 25) })
                IAPManager.AddProduct(group, new IAPObject { id = id, type = group == "Items" ? IAPType.consumableVirtual : IAPType.nonConsumableVirtual,
                    req = new IAPRequirement { entry = "bomb", target = 6 }, virtualPrice = new List<IAPCurrency> { new IAPCurrency { name = "Coins", amount = price } } });
            IAPManager.AddProduct("Store", new IAPObject { id = "coins_1000", description = "1000 coins", type = IAPType.consumable, realPrice = "$0.99" });
            DBManager.SetFunds("coins", coins);
            DBManager.SetFunds("gems", gems);
        }

        static int Coins => DBManager.GetFunds("coins");
        static T Run<T>(T action) where T : FsmStateAction { Make<PlayMakerFSM>("FSM").Enter(action); return action; }
        static FsmEvent Ev(FsmStateAction action) { return Run(action).Fsm.LastEvent; }
        static TextMeshProUGUI Text() { return new GameObject("Text").AddComponent<TextMeshProUGUI>(); }

        // The costume screen: ShopSpawner lays out a pooled row prefab per product.
        static ShopSpawner CostumeShop()
        {
            var row = new GameObject("Row");
            // The row object is inactive so it works only as the template the pool copies. Each
            // copy's ShopItem runs selection.Init once its init completes.
            row.SetActive(false);
            var indicator = row.AddComponent<ShopSelectionIndicator>();
            var selection = row.AddComponent<ShopItemSelection>();
            var toggle = new GameObject("Equipped").AddComponent<Toggle>();
            toggle.transform.SetParent(row.transform);
            EngineHost.Set(indicator, "toggle", toggle);
            EngineHost.Set(selection, "indicator", indicator);
            row.AddComponent<ShopItem>().OnInitComplete.AddListener(selection.Init);
            var shop = Make<ShopSpawner>("Costumes", ("groupName", "Costumes"), ("pool", Make<SpawnPool>("Pool")), ("itemPrefab", row.transform), ("spawnAtStart", true));
            EngineHost.Frames(1);
            return shop;
        }

        /// <summary>
        /// Passing true includes inactive children, so the Equipped toggle is found even while it
        /// is hidden.
        /// </summary>
        static Toggle Equipped(ShopSpawner shop, string id) { return shop.GetShopItem(id).GetComponentInChildren<Toggle>(true); }

        [Fact]
        public void BuyingASkinTakesItsPriceAndTheSelectionSurvivesARestart()
        {
            Catalogue(150);
            var shop = CostumeShop();
            Assert.False(Equipped(shop, "skin_a").gameObject.activeSelf);

            // 150 - 100 leaves 50 coins, too few for the second 100-coin skin. That purchase fails
            // with an error message and takes no coins.
            Make<ItemPurchaseAction>("Buy", ("productId", "skin_a")).Purchase();
            Assert.Equal(50, Coins);
            Assert.True(Equipped(shop, "skin_a").gameObject.activeSelf);
            var second = Run(new PurchaseProductAction { productId = "skin_b", successEvent = Y, failedEvent = N });
            Assert.Equal((N, "Insufficient funds.", 50), (second.Fsm.LastEvent, second.errorMessage.Value, Coins));

            var select = Make<ItemSelectAction>("Select", ("isSingle", true));
            // In single-select mode, selecting skin_a after skin_b leaves only skin_a selected.
            select.Select("skin_b");
            select.Select("skin_a");
            Assert.True(Equipped(shop, "skin_a").isOn);
            Assert.False(DBManager.isSelected("skin_b"));

            foreach (var go in Object.FindObjectsOfType<GameObject>()) Object.DestroyImmediate(go);
            // After every object is destroyed, skin_a is registered again before the shop is
            // rebuilt, and the new row comes up with skin_a still selected.
            IAPManager.AddProduct("Costumes", new IAPObject { id = "skin_a" });
            Assert.True(Equipped(CostumeShop(), "skin_a").isOn);
        }

        [Fact]
        public void FundsChecksAndGemConversion()
        {
            Catalogue(100, 6);
            var canPurchase = new CanPurchaseProduct { productId = "skin_a", trueEvent = Y, falseEvent = N };
            Assert.Equal(Y, Ev(canPurchase));
            Assert.Equal(Y, Ev(new CheckSufficientFunds { productID = "skin_a", successEvent = Y, failedEvent = N }));
            DBManager.SetFunds("coins", 99);
            Assert.Equal(N, Ev(canPurchase));
            // 60 coins missing at 10 a gem: 6 gems are enough, 5 are not.
            DBManager.SetFunds("coins", 40);
            var convert = new CanConvertGems { productId = "skin_a", trueEvent = Y, falseEvent = N };
            Assert.Equal(Y, Ev(convert));
            DBManager.SetFunds("gems", 5);
            Assert.Equal(N, Ev(convert));
            // With 65 coins the shortfall is 35, which needs 4 gems when rounded up to whole gems.
            // Converting them gives 65 + 40 = 105 coins and leaves 5 - 4 = 1 gem.
            DBManager.SetFunds("coins", 65);
            var count = Run(new GetGemCountToConvert { productId = "skin_a", finishedEvent = Y });
            Assert.Equal((Y, true), (count.Fsm.LastEvent, count.Finished));
            Run(new ConvertGemsToCoins { gemsNeeded = count.gemsNeeded });
            Assert.Equal((4, 105, 1), (count.gemsNeeded.Value, Coins, DBManager.GetFunds("gems")));
        }

        [Fact]
        public void GemsCoverTheMissingCoinsThenTheShopLinkEquipsTheSkin()
        {
            Catalogue(50, 4);
            var shop = Make<ShopManager>("Shop");
            foreach (var id in new[] { "skin_a", "skin_b" }) Make<IAPItem>(id, ("productId", id)).transform.SetParent(shop.transform);
            var fsm = Make<PlayMakerFSM>("ShopFSM");
            var link = Make<ShopLink>("ShopLink", ("shopFsm", fsm));
            // skin_b costs 100 against 50 coins, so at 10 coins per gem it needs 5 gems. With 4
            // the link's FSM gets InsufficientGems; with 5 it gets PurchaseOkay and the popup
            // text.
            var check = new CheckInGameCurrency { itemId = "skin_b", itemName = "Blue", conversionFactor = 10, shopLinkObj = link.gameObject };
            Run(check);
            Assert.Equal("InsufficientGems", fsm.Fsm.LastEvent.Name);
            DBManager.SetFunds("gems", 5);
            Run(check);
            Assert.Equal(("PurchaseOkay", "Not enough coins! Purchase Blue with additional 5 gem(s)?"), (fsm.Fsm.LastEvent.Name, check.popupMessageStr.Value));
            // The purchase spends all 50 coins and all 5 gems.
            Run(new ProcessPurchase { itemId = "skin_b", conversionFactor = 10 });
            Assert.Equal((true, 0, 0), (DBManager.isPurchased("skin_b"), Coins, DBManager.GetFunds("gems")));

            // skin_a is selected first so that equipping skin_b can be seen to clear it.
            ShopManager.GetIAPItem("skin_a").IsSelected(true);
            fsm.FsmVariables.GetFsmString("ItemId").Value = "skin_b";
            fsm.FsmVariables.GetFsmString("EquipmentType");
            var hook = ShopManager.GetIAPItem("skin_b").gameObject.AddComponent<ShopFSMHook>();
            hook.SetShopButton();
            // The argument carries the equipment type and attach point separated by '|'. Equipping
            // puts skin_b on "body" and turns the link's button to USE.
            hook.HandleEquipButton("EquipmentType|body");
            Assert.Equal(EquipmentShopButtons.ItemsType.USE, link.currType);
            Assert.True(DBManager.isSelected("skin_b") && !ShopManager.GetIAPItem("skin_a").selected);
            Assert.Contains(InventoryMaintainer.Instance.currentEquipped, e => e.attachPoint == "body" && e.equipmentId == "skin_b");
        }

        [Fact]
        public void ConsumablePacksCountUpToTheCapAndRealMoneyStaysUnpaid()
        {
            Catalogue(100);
            var buyButton = new GameObject("BuyButton");
            var amount = Make<FormattedText>("Amount", ("target", Text()), ("format", "x{0}"));
            var ui = Make<ConsumableUI>("UI", ("amountText", amount), ("itemId", "bomb_3"), ("maxText", "MAX"), ("hiddenWhenMaxed", new List<GameObject> { buyButton }));
            var listener = Make<Shop.ShopItemPurchaseListener>("Listener", ("groupName", "Items"));
            listener.OnPurchaseSucceeded.AddListener(Make<ConsumablePurchaseHandler>("Handler").Handle);
            listener.OnPurchaseSucceeded.AddListener(_ => ui.Repaint());
            var limit = Make<ConsumableShopItemLimit>("Limit");
            int refused = 0;
            limit.OnWouldExceedLimit.AddListener(() => refused++);
            var buy = Make<ItemPurchaseAction>("Buy", ("productId", "bomb_3"));
            // The loop runs until the buy button is hidden. The first 3-pack shows x3, and the
            // second reaches the cap of 6 and shows MAX, after spending 2 × 25 of the 100 coins.
            for (int i = 0; buyButton.activeSelf; i++)
            {
                limit.Evaluate("bomb_3");
                buy.Purchase();
                Assert.Equal(i == 0 ? "x3" : "MAX", amount.text.text);
            }
            // Earlier evaluations at 0 and 3 bombs stay within the cap. Only this call at 6, where
            // 6 + 3 would pass it, fires the refusal, so the count is exactly 1.
            limit.Evaluate("bomb_3");
            Assert.Equal((6, 50, 1), (DBManager.GetPlayerData("bomb").AsInt, Coins, refused));

            // The coin bag's row shows its store price, also where a virtual price stood before; the store takes no
            // payment unless the test says so.
            var price = Make<ComplexPriceText>("Price", ("textMesh", Text()));
            price.UpdatePriceVirtual(new IAPCurrency { name = "coins", amount = 25 });
            // Initialising the row with the coin bag replaces the earlier virtual price of 25 with
            // the store price.
            Make<ShopItem>("Row", ("prices", new[] { price })).Init("coins_1000");
            Assert.Equal("$0.99", EngineHost.Get<TextMeshProUGUI>(price, "textMesh").text);
            Make<IAPStoreCoinsListener>("Store", ("successMessageFormat", "+{0}"));
            var failures = new List<string>();
            listener.OnPurchaseFailed.AddListener(failures.Add);
            buy.Purchase("coins_1000");
            buy.Purchase();
            // Before the payment is marked, the two purchase calls report one failure between them
            // and coins stay at 50. Once it is paid, 1000 coins are added, making 1050.
            Assert.Equal((1, 50), (failures.Count, Coins));
            IAPManager.MarkPaid("coins_1000");
            buy.Purchase();
            Assert.Equal((1050, "$0.99"), (Coins, EngineHost.Get<TextMeshProUGUI>(price, "textMesh").text));
        }
    }
}
