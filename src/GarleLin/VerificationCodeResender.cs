/*
 * Requests a new verification code for the cached mobile number and locks the resend button,
 * showing loadingText, until the request answers. Success and error both start a lockTimeout
 * timer, and when it ends normalText comes back and the button is enabled again.
 */
using Subscription;
using Subscription.ClientModels;
using Subscription.Internal;
using Timers;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Logger = UnityEngine.Debug;

namespace GarleLin
{
    public class VerificationCodeResender : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;
        [SerializeField] private string loadingText;
        [SerializeField] private string normalText;
        [SerializeField] private Button button;
        [SerializeField] private float lockTimeout = 0.5f;

        public void Resend()
        {
            SubscriptionClientAPI.GetVerificationCode(true,
                SingletonMonoBehaviour<SubscriptionProfileManager>.instance.CachedMobileNumber,
                OnGetVerificationCodeSuccess, OnErrorCallback);

            // The button stays disabled for the whole request plus lockTimeout, for example 0.5 s
            // after the reply arrives.
            Lock();
        }

        private void OnGetVerificationCodeSuccess(GetVerificationCodeResult result)
        {
            TimersManager.SetTimer(this, lockTimeout, OnEndTime);
        }

        private void OnErrorCallback(SubscriptionError error)
        {
            // Errors are not shown; they end the lock the same way success does.
            TimersManager.SetTimer(this, lockTimeout, OnEndTime);
        }

        protected void Unlock()
        {
            textMesh.text = normalText;
            button.interactable = true;
        }

        protected void Lock()
        {
            textMesh.text = loadingText;
            button.interactable = false;
        }

        private void OnEndTime()
        {
            Logger.Log("OnEndTime");
            Unlock();
        }
    }
}
