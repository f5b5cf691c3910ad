// Stand-in for the Subscription SDK's server calls (sign-in, verification, telco billing): lets the game's scripts run here
// without the plug-in. No request leaves this machine: SubscriptionServer answers in its place, plainly (not registered,
// not subscribed, billing refused), and each answer's callback is called on the next frame, as a network reply would be.
// Only a test's own call sets the server otherwise.
using System;
using System.Collections.Generic;
using Subscription.ClientModels;
using Subscription.ClientModels.Raw;
using UnityEngine;
using Status = Subscription.ClientModels.GetSubscriptionStatusResult.StatusCode;

namespace Subscription
{
    public class SubscriptionError
    {
        public int Code;
        public string ErrorMessage;

        public static SubscriptionError Of(string codeName)
        {
            return new SubscriptionError { Code = SubscriptionResultCode.Instance.GetByCode(codeName), ErrorMessage = codeName };
        }
    }

    /// <summary>The server's error codes, looked up by their text; -1 for an unknown text.</summary>
    public class SubscriptionResultCode
    {
        public static readonly SubscriptionResultCode Instance = new SubscriptionResultCode();
        readonly List<string> codes = new List<string>
        {
            "Success", "Not registered", "Invalid verification code", "Not subscribed", "Insufficient load",
            "Invalid promo code", "Multiple login",
        };

        public int GetByCode(string code) { return codes.FindIndex(c => string.Equals(c, code, StringComparison.OrdinalIgnoreCase)); }
    }

    /// <summary>For the host: the server the SDK would call. Lives on a hidden object, made fresh after EngineHost.Reset;
    /// a test sets its fields to play the server's side and reads Requests.</summary>
    public class SubscriptionServer : MonoBehaviour
    {
        static SubscriptionServer live;

        /// <summary>The code the verification SMS would carry (none is sent here): GetVerificationCode issues it for
        /// VerificationNumber; VerifyNumber takes only that code for that number.</summary>
        public string VerificationCode;
        public string VerificationNumber;
        /// <summary>The number that passed verification, or null/empty (not registered).</summary>
        public string RegisteredNumber;
        /// <summary>Whether the telco takes the subscription charge; refused (insufficient load) unless a test sets it.</summary>
        public bool BillingApproved;
        public Status Status = Status.NOT_REGISTERED;
        public string Telco;
        public List<string> PromoCodes = new List<string>();
        public float Version;
        public string Location = "PH";
        public bool RealWorldReward;
        /// <summary>Gems granted with the next status answer.</summary>
        public int DailyReward;
        public bool IsFacebookLinked;
        public string SaveData;
        /// <summary>When set, the next request fails with this error text (e.g. "Multiple login").</summary>
        public string FailNextWith;
        /// <summary>The requests received, by name, in order.</summary>
        public readonly List<string> Requests = new List<string>();

        readonly List<Action> replies = new List<Action>();

        public static SubscriptionServer Current
        {
            get
            {
                if (live == null)
                {
                    var go = new GameObject("SubscriptionServer");
                    go.hideFlags = HideFlags.HideAndDontSave;
                    DontDestroyOnLoad(go);
                    live = go.AddComponent<SubscriptionServer>();
                    live.Version = SubscriptionSettings.Instance.ServerVersion;
                }
                return live;
            }
        }

        public bool IsRegistered { get { return !string.IsNullOrEmpty(RegisteredNumber); } }

        /// <summary>Takes a request: answer gives a result or a SubscriptionError; the callback runs next frame.</summary>
        internal void Handle<T>(string request, Action<T> onSuccess, Action<SubscriptionError> onError, Func<object> answer)
        {
            Requests.Add(request);
            object reply;
            if (!string.IsNullOrEmpty(FailNextWith)) { reply = SubscriptionError.Of(FailNextWith); FailNextWith = null; }
            else reply = answer();
            replies.Add(() =>
            {
                var error = reply as SubscriptionError;
                if (error != null) { if (onError != null) onError(error); }
                else if (onSuccess != null) onSuccess((T)reply);
            });
        }

        void Update()
        {
            var due = replies.ToArray();
            replies.Clear();
            foreach (var reply in due) reply();
        }
    }

    public static class SubscriptionClientAPI
    {
        static SubscriptionServer Server { get { return SubscriptionServer.Current; } }

        public static void GetVersionAndLocation(Action<GetVersionAndLocationResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("GetVersionAndLocation", onSuccess, onError,
                () => new GetVersionAndLocationResult { version = Server.Version, location = Server.Location });
        }

        public static void GetVerificationCode(bool isResend, string mobileNumber, Action<GetVerificationCodeResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("GetVerificationCode", onSuccess, onError, () =>
            {
                Server.VerificationCode = new System.Random().Next(100000, 1000000).ToString();
                Server.VerificationNumber = mobileNumber;
                return new GetVerificationCodeResult();
            });
        }

        public static void VerifyNumber(string code, string mobileNumber, Action<VerifyNumberResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("VerifyNumber", onSuccess, onError, () =>
            {
                if (string.IsNullOrEmpty(Server.VerificationCode) || code != Server.VerificationCode || mobileNumber != Server.VerificationNumber)
                    return SubscriptionError.Of("Invalid verification code");
                Server.RegisteredNumber = mobileNumber;
                if (Server.Status == Status.NOT_REGISTERED) Server.Status = Status.NOT_SUBSCRIBED;
                return new VerifyNumberResult();
            });
        }

        public static void GetTelco(string mobileNumber, Action<GetTelcoResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("GetTelco", onSuccess, onError, () =>
                !Server.IsRegistered || mobileNumber != Server.RegisteredNumber ? SubscriptionError.Of("Not registered")
                : (object)new GetTelcoResult { Telco = Server.Telco });
        }

        public static void Subscribe(Action<SubscribeResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("Subscribe", onSuccess, onError, () =>
            {
                if (!Server.IsRegistered) return SubscriptionError.Of("Not registered");
                if (!Server.BillingApproved) { Server.Status = Status.INSUFFICIENT_LOAD; return SubscriptionError.Of("Insufficient load"); }
                Server.Status = Status.SUBSCRIBED;
                return new SubscribeResult();
            });
        }

        public static void Unsubscribe(Action<UnsubscribeResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("Unsubscribe", onSuccess, onError, () =>
            {
                if (!Server.IsRegistered) return SubscriptionError.Of("Not registered");
                if (Server.Status != Status.SUBSCRIBED) return SubscriptionError.Of("Not subscribed");
                Server.Status = Status.NOT_SUBSCRIBED;
                return new UnsubscribeResult();
            });
        }

        /// <summary>Claims a promo code the server holds (once); mode "r" clears the active promo instead.</summary>
        public static void ClaimPromoCode(string promoCode, Action<ClaimPromoCodeResult> onSuccess, Action<SubscriptionError> onError, string mode)
        {
            Server.Handle("ClaimPromoCode", onSuccess, onError, () =>
            {
                if (!Server.IsRegistered) return SubscriptionError.Of("Not registered");
                if (mode == "r")
                {
                    if (Server.Status == Status.ACTIVE_PROMO) Server.Status = Status.NOT_SUBSCRIBED;
                    return new ClaimPromoCodeResult();
                }
                if (!Server.PromoCodes.Remove(promoCode)) return SubscriptionError.Of("Invalid promo code");
                Server.Status = Status.ACTIVE_PROMO;
                return new ClaimPromoCodeResult();
            });
        }

        /// <summary>Uploads saveData when given (the server keeps it) and answers the player's status.</summary>
        public static void GetSubscriptionStatus(string saveData, Action<GetSubscriptionStatusResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("GetSubscriptionStatus", onSuccess, onError, () =>
            {
                if (saveData != null) Server.SaveData = saveData;
                var status = Server.IsRegistered ? Server.Status : Status.NOT_REGISTERED;
                var result = new GetSubscriptionStatusResult
                {
                    Status = status,
                    IsRegistered = Server.IsRegistered,
                    IsSubscribed = status == Status.SUBSCRIBED || status == Status.ACTIVE_PROMO || status == Status.TRIAL_ONGOING,
                    MobileNumber = Server.RegisteredNumber,
                    Telco = Server.Telco,
                    DailyReward = Server.DailyReward,
                    IsFacebookLinked = Server.IsFacebookLinked,
                    SaveData = Server.SaveData,
                };
                Server.DailyReward = 0;
                return result;
            });
        }

        public static void GetRealWorldReward(Action<GetRealWorldRewardResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("GetRealWorldReward", onSuccess, onError, () => new GetRealWorldRewardResult
            {
                Status = Server.RealWorldReward ? GetRealWorldRewardResult.StatusCode.REALWORLD : GetRealWorldRewardResult.StatusCode.INGAME,
            });
        }

        public static void ClearData(Action<ClearDataResult> onSuccess, Action<SubscriptionError> onError)
        {
            Server.Handle("ClearData", onSuccess, onError, () => { Server.SaveData = null; return new ClearDataResult(); });
        }
    }
}
