// Stand-in for the Subscription SDK's profile manager and its singleton base: lets the game's scripts run here without the plug-in.
// The profile is kept in PlayerPrefs; Import takes the server's status answer; ExportSaveData / LoadProfile write and
// read the game's save-data class named in SubscriptionSettings.SaveDataType (its properties carry the game's state).
using System;
using System.Linq;
using Subscription;
using Subscription.ClientModels;
using Subscription.Internal;
using Subscription.Serialization.JsonFx;
using UnityEngine;

namespace Subscription.Internal
{
    /// <summary>A MonoBehaviour with one live instance: the one in the scene, or one made on first use.</summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T cached;

        public static T instance
        {
            get
            {
                if (cached == null) cached = FindObjectOfType<T>();
                if (cached == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    cached = go.AddComponent<T>();
                }
                return cached;
            }
        }
    }

    [Serializable]
    public class SubscriptionProfile
    {
        public bool IsRegistered { get; set; }
        public bool IsSubscribed { get; set; }
        public GetSubscriptionStatusResult.StatusCode StatusCode { get; set; }
        public string MobileNumber { get; set; }
        public string Telco { get; set; }
        public bool IsTelcoSet { get { return !string.IsNullOrEmpty(Telco); } }
        public int DailyReward { get; set; }
        public bool IsFacebookLinked { get; set; }
        public bool IsFreshSubscription { get; set; }
        public bool IsDataSynced { get; set; }
        public bool IsShowRateUs { get; set; } = true;
    }
}

public class SubscriptionProfileManager : SingletonMonoBehaviour<SubscriptionProfileManager>
{
    const string prefsKey = "SubscriptionProfile";

    public SubscriptionProfile profile = new SubscriptionProfile();
    public bool IsFreshRegistered;
    public string CachedMobileNumber;
    /// <summary>The player's country code, from GetVersionAndLocation.</summary>
    public string Location;
    string serverSaveData;

    public bool IsNonPH { get { return !string.IsNullOrEmpty(Location) && Location != "PH"; } }
    public bool HasServerSaveData { get { return !string.IsNullOrEmpty(serverSaveData); } }

    void Awake()
    {
        var saved = PlayerPrefs.GetString(prefsKey, "");
        if (saved != "") profile = JsonReader.Deserialize<SubscriptionProfile>(saved) ?? profile;
    }

    void OnApplicationQuit() { SaveProfile(); }

    public void SaveProfile() { PlayerPrefs.SetString(prefsKey, JsonWriter.Serialize(profile)); }

    /// <summary>Takes the server's status answer into the profile; the gems of a daily reward add to the pending one.</summary>
    public void Import(GetSubscriptionStatusResult result)
    {
        profile.StatusCode = result.Status;
        profile.IsRegistered = result.IsRegistered;
        profile.IsSubscribed = result.IsSubscribed;
        if (result.MobileNumber != null) profile.MobileNumber = result.MobileNumber;
        if (result.Telco != null) profile.Telco = result.Telco;
        profile.DailyReward += result.DailyReward;
        profile.IsFacebookLinked = result.IsFacebookLinked;
        serverSaveData = result.SaveData;
        SaveProfile();
    }

    /// <summary>The game's current state as save data (JSON), or null when the save-data class is not found.</summary>
    public string ExportSaveData()
    {
        var type = SaveDataType();
        return type == null ? null : JsonWriter.Serialize(Activator.CreateInstance(type));
    }

    /// <summary>Loads the save data the server holds into the game (its save-data class applies it); nothing without any.</summary>
    public void LoadProfile()
    {
        var type = SaveDataType();
        if (HasServerSaveData && type != null) JsonReader.Deserialize(serverSaveData, type);
    }

    static Type SaveDataType()
    {
        var name = SubscriptionSettings.Instance.SaveDataType;
        var type = string.IsNullOrEmpty(name) ? null
            : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        if (type == null) Debug.LogWarning("SubscriptionProfileManager: save-data class '" + name + "' not found.");
        return type;
    }
}
