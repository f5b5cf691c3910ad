// Stand-in for the Subscription SDK's singleton base and profile: lets the game's scripts run here without the plug-in.
using System;
using Subscription;
using Subscription.ClientModels;
using Subscription.Internal;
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
