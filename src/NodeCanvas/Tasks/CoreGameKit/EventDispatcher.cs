/*
 * Sends a named message through the message dispatcher with no delay and succeeds at once; the
 * node label shows the message name.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;
using UnityEngine;


namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("Message Dispatcher")]
	public class EventDispatcher : ActionTask
    {

		[RequiredField]
		public BBParameter<string> eventName;
		

		protected override string info{
			get {return "Send Message '" + eventName.value + "'";}
		}

		protected override void OnExecute()
		{
            MessageDispatcher.SendMessage(eventName.value, 0f);
			EndAction(true);	
		}
	}
}
