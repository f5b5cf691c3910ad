/*
 * Sends a named message carrying one value of type T from this task with no delay, then succeeds;
 * the node label shows the message name.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("Message Dispatcher")]
	public class EventDispatcher<T> : ActionTask
    {

		[RequiredField]
		public BBParameter<string> eventName;
		public BBParameter<T> param;
		
		protected override string info{
			get {return "Send Message '" + eventName.value + "'";}
		}

		protected override void OnExecute()
		{
            MessageDispatcher.SendMessage(this, eventName.value, param.value, 0f);
			EndAction(true);	
		}
	}
}
