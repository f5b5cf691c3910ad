/*
 * A NodeCanvas condition that reports true only when a "MYSTERYBOX_REWARD" message arrives. When
 * it does, it first copies the reward's icon, message text and a claim callback into blackboard
 * parameters.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine.Events;
using UnityEngine;

namespace GarleLin {

	[Category("GarleLin")]
	public class CheckRewardEvent : ConditionTask {
		public BBParameter<Sprite> icon;
		public BBParameter<string> messageText;
		public BBParameter<UnityAction> claimAction;

		protected override bool OnCheck()
		{
			return false;
		}

		protected override void OnEnable ()
		{
			com.ootii.Messages.MessageDispatcher.AddListener ("MYSTERYBOX_REWARD", OnReceivedMessage);
		}

		protected override void OnDisable ()
		{
			com.ootii.Messages.MessageDispatcher.RemoveListener ("MYSTERYBOX_REWARD", OnReceivedMessage);
		}

		void OnReceivedMessage (com.ootii.Messages.IMessage message)
		{
			var data = (MysteryBoxRewardEntryData)message.Data;
			icon.value = data.Icon;
			messageText.value = data.Message;
			// The delegate captures data, so calling claimAction later claims this exact entry.
			claimAction.value = delegate (){
				data.Claim();
			};
			// YieldReturn is what makes this condition report true, because OnCheck by itself
			// always returns false.
			YieldReturn (true);
		}
	}

}
