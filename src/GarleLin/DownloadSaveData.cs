/*
 * PlayMaker action that asks the subscription profile manager to load the profile, then calls
 * Finish once that call returns.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;
using UnityEngine;

namespace GarleLin
{
    [ActionCategory("Subscription")]
    public class DownloadSaveData : FsmStateAction
    {

        public override void OnEnter()
        {
            SingletonMonoBehaviour<SubscriptionProfileManager>.instance.LoadProfile();
            Finish();
        }
    }

    
}
