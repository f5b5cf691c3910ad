using Subscription.ClientModels;
using Subscription.Internal;
using Subscription.Serialization.JsonFx;
using UnityEngine;

/// <summary>
/// The player's subscription profile, kept in PlayerPrefs: the server's status answers are imported into it, and
/// the game's save data goes up and comes down through it.
/// </summary>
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

    /// <summary>The game's current state as save data (JSON), for upload.</summary>
    public string ExportSaveData()
    {
        return JsonWriter.Serialize(new ProfileSaveData());
    }

    /// <summary>Loads the save data the server holds into the game; nothing without any.</summary>
    public void LoadProfile()
    {
        if (HasServerSaveData) JsonReader.Deserialize<ProfileSaveData>(serverSaveData);
    }
}
