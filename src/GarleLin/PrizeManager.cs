/*
 * Singleton that keeps the latest "MYSTERYBOX_REWARD" entry, serves its icon and message to the UI
 * init scripts, and claims it on request.
 */
using UnityEngine;

namespace GarleLin {
	public class PrizeManager : Singleton<PrizeManager> {
		
		public MysteryBoxRewardEntryData currentPrizeData;

		void Start () {
			
		}
		
		void Update () {
			
		}

		void OnEnable () {
			com.ootii.Messages.MessageDispatcher.AddListener ("MYSTERYBOX_REWARD", OnReceivedPrize);
		}

		void OnDisable () {
			com.ootii.Messages.MessageDispatcher.RemoveListener ("MYSTERYBOX_REWARD", OnReceivedPrize);
		}

		void OnDestroy () {
			com.ootii.Messages.MessageDispatcher.RemoveListener ("MYSTERYBOX_REWARD", OnReceivedPrize);
		}

		void OnReceivedPrize (com.ootii.Messages.IMessage message)
		{
			Debug.Log("OnReceivedPrize");
			// Each message replaces the previous one, so only the most recent reward is kept.
			currentPrizeData = (MysteryBoxRewardEntryData)message.Data;
		}

		public Sprite GetPrizeIcon ()
		{
			// Reads rewardConfig.icon directly, which gives the same value as the entry's Icon
			// property.
			return currentPrizeData.rewardConfig.icon;
		}

		public string GetPrizeMessage ()
		{
			return currentPrizeData.Message;
		}

		public void ClaimPrize () {
			currentPrizeData.Claim();
		}
	}
}
