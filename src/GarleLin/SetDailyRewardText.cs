/*
 * Formats the message template with the profile's DailyReward as {0}, stores the result in
 * saveToMessage and finishes immediately.
 */
using HutongGames.PlayMaker;
using Subscription.Internal;

namespace GarleLin {
	public class SetDailyRewardText : FsmStateAction {
		public FsmString message;
		public FsmString saveToMessage;
		
		public override void OnEnter ()
		{
			saveToMessage.Value = string.Format(message.Value,SingletonMonoBehaviour<SubscriptionProfileManager>.instance.profile.DailyReward);
			Finish ();
		}
	}
}
