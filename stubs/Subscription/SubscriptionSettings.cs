// Stand-in for the Subscription SDK's settings asset: lets the game's scripts run here without the plug-in.
// SubscriptionSettings.Instance loads data/subscription-settings.json (where the SDK reads its asset; a missing file
// throws), again after EngineHost.Reset; a test may change its fields. The APK url points at this machine.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace Subscription
{
    public enum SubscriptionAPKType { STANDARD, WOOT }

    public class SubscriptionSettings : ScriptableObject
    {
        public bool IsEnabled;
        public SubscriptionAPKType APK;
        public string APKUrl;
        public float ServerVersion;
        public int FreeLevelLimit;
        public string LeaderboardId;

        static SubscriptionSettings instance;

        public static SubscriptionSettings Instance
        {
            get
            {
                if (instance == null || Array.IndexOf(FindObjectsOfType<SubscriptionSettings>(), instance) < 0) instance = Load();
                return instance;
            }
        }

        public string GetAPKUrl() { return APKUrl; }

        static SubscriptionSettings Load()
        {
            var path = Resources.DataFile("subscription-settings.json");
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
            options.Converters.Add(new JsonStringEnumConverter());
            return JsonSerializer.Deserialize<SubscriptionSettings>(File.ReadAllText(path), options);
        }
    }
}
