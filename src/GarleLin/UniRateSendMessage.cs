/*
 * Passes a string to UniRate.Instance.SendMessage. A component sends an explicit argument or its
 * serialized field, and a PlayMaker state sends its FsmString and then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
	public class UniRateSendMessage : MonoBehaviour
	{
		[SerializeField] string message;

		public void Send(string msg)
		{
			UniRate.Instance.SendMessage(msg);
		}

		public void Send()
		{
			UniRate.Instance.SendMessage(message);
		}
	}

	[ActionCategory("GarleLin")]
	public class UniRateSendMessageAction : FsmStateAction
	{
		public FsmString message;

		public override void OnEnter()
		{
			UniRate.Instance.SendMessage(message.Value);
			Finish();
		}
	}
}
