// Stand-in for the Subscription SDK's result models: lets the game's scripts run here without the plug-in.
namespace Subscription.ClientModels
{
    public class GetSubscriptionStatusResult
    {
        public enum StatusCode { NOT_REGISTERED, NOT_SUBSCRIBED, SUBSCRIBED, INSUFFICIENT_LOAD, ACTIVE_PROMO, TRIAL_PENDING, TRIAL_ONGOING }

        public StatusCode Status;
        public bool IsRegistered;
        public bool IsSubscribed;
        public string MobileNumber;
        public string Telco;
        public int DailyReward;
        public bool IsFacebookLinked;
        /// <summary>The save data the server holds for the player, or null.</summary>
        public string SaveData;
    }

    public class GetVersionAndLocationResult
    {
        public float version;
        public string location;
    }

    public class GetTelcoResult { public string Telco; }
    public class GetVerificationCodeResult { }
    public class VerifyNumberResult { }
    public class SubscribeResult { }
    public class UnsubscribeResult { }
    public class ClaimPromoCodeResult { }
    public class ClearDataResult { }
}

namespace Subscription.ClientModels.Raw
{
    public class GetRealWorldRewardResult
    {
        public enum StatusCode { INGAME, REALWORLD }
        public StatusCode Status;
    }
}

namespace Subscription.UI
{
    // The SDK's UI is not stood in: callers import this namespace but use nothing from it.
}
