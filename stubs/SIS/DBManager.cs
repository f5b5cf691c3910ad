// Stand-in for Simple IAP System's DBManager, the virtual-currency database: lets the game's scripts run here without the plug-in.
// Funds per currency, purchased products, selected products per group and player data are kept for real, as SimpleJSON
// under one PlayerPrefs key; every change raises updatedDataEvent. Currency names match without regard to case
// ("Coins" and "coins" are one currency); the currencies and their starting amounts come from the catalogue.
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

namespace SIS
{
    public class DBManager : MonoBehaviour
    {
        const string prefsKey = "SIS.data";
        const string currencyKey = "Currency", contentKey = "Content", selectedKey = "Selected", playerKey = "Player";
        static DBManager instance;
        JSONClass data;

        public static event Action updatedDataEvent;

        /// <summary>The live database; made on first use (and again after EngineHost.Reset), loading the saved data.</summary>
        public static DBManager GetInstance()
        {
            if (instance == null)
            {
                var go = new GameObject("DBManager");
                DontDestroyOnLoad(go);
                go.AddComponent<DBManager>();
            }
            return instance;
        }

        void Awake()
        {
            if (instance != null && instance != this) return;
            instance = this;
            Init();
        }

        /// <summary>Loads the saved data and adds the catalogue's currencies that are missing, at their starting amounts.</summary>
        public void Init()
        {
            var saved = PlayerPrefs.GetString(prefsKey, "");
            data = (string.IsNullOrEmpty(saved) ? null : JSONNode.Parse(saved) as JSONClass) ?? new JSONClass();
            foreach (var key in new[] { currencyKey, contentKey, selectedKey, playerKey })
                if (!(data[key] is JSONClass)) data[key] = new JSONClass();
            var funds = (JSONClass)data[currencyKey];
            foreach (var currency in IAPManager.GetInstance().currencies)
                if (FindKey(funds, currency.name) == null) funds[currency.name] = new JSONData(currency.amount);
            PlayerPrefs.SetString(prefsKey, data.ToString());
        }

        static JSONClass Section(string key) { return (JSONClass)GetInstance().data[key]; }

        static string FindKey(JSONClass section, string name)
        {
            return section.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
        }

        static void Changed()
        {
            PlayerPrefs.SetString(prefsKey, GetInstance().data.ToString());
            if (updatedDataEvent != null) updatedDataEvent();
        }

        /// <summary>The funds in a currency; 0 for a currency never set.</summary>
        public static int GetFunds(string currency)
        {
            var funds = Section(currencyKey);
            var key = FindKey(funds, currency);
            return key == null ? 0 : funds[key].AsInt;
        }

        /// <summary>Sets the funds in a currency (adding the currency if new); nothing is raised when the amount is unchanged.</summary>
        public static void SetFunds(string currency, int value)
        {
            var funds = Section(currencyKey);
            var key = FindKey(funds, currency);
            if (key != null && funds[key].AsInt == value) return;
            funds[key ?? currency] = new JSONData(value);
            Changed();
        }

        public static void IncreaseFunds(string currency, int value) { SetFunds(currency, GetFunds(currency) + value); }

        public static bool isPurchased(string id)
        {
            return !string.IsNullOrEmpty(id) && Section(contentKey)[id].AsInt > 0;
        }

        /// <summary>Records a product as owned (IAPManager does so for non-consumables it sells; a host may too).</summary>
        public static void SetPurchase(string id)
        {
            Section(contentKey)[id] = new JSONData(1);
            Changed();
        }

        /// <summary>Selected product ids per catalogue group.</summary>
        public static Dictionary<string, List<string>> GetAllSelected()
        {
            var selected = Section(selectedKey);
            return selected.Keys.ToDictionary(g => g, g => ((JSONClass)selected[g]).Keys.ToList());
        }

        public static bool isSelected(string id) { return GetAllSelected().Values.Any(list => list.Contains(id)); }

        /// <summary>Selects a product in its catalogue group; with single, it replaces the group's other selections.</summary>
        public static void SetToSelected(string id, bool single)
        {
            var group = IAPManager.GetIAPObjectGroupName(id);
            if (group == null) { Debug.LogWarning("DBManager: '" + id + "' is in no catalogue group, so it cannot be selected."); return; }
            var selected = Section(selectedKey);
            var ids = selected[group] as JSONClass;
            if (single || ReferenceEquals(ids, null)) { ids = new JSONClass(); selected[group] = ids; }
            ids[id] = new JSONData(true);
            Changed();
        }

        /// <summary>The player data under a key; a missing key reads as a JSONLazyCreator (== null, AsInt 0).</summary>
        public static JSONNode GetPlayerData(string key) { return Section(playerKey)[key]; }

        public static void SetPlayerData(string key, JSONNode value)
        {
            Section(playerKey)[key] = value;
            Changed();
        }

        /// <summary>Deletes all saved data and starts again from the catalogue's starting amounts.</summary>
        public static void ClearAll()
        {
            PlayerPrefs.DeleteKey(prefsKey);
            GetInstance().Init();
            if (updatedDataEvent != null) updatedDataEvent();
        }
    }
}
