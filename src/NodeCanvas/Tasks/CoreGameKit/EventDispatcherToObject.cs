/*
 * Sends a named message from this task to one GameObject taken from the blackboard, with no delay,
 * then succeeds.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;
using UnityEngine;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("Message Dispatcher")]
	public class EventDispatcherToObject : ActionTask
    {

        [RequiredField]
		public BBParameter<string> eventName;
		public BBParameter<int> param;

        [BlackboardOnly]
        public BBParameter<GameObject> objectToSendTo;
        /// <summary>
        /// Defaults to false, in which case the payload is 0 and param is not read.
        /// </summary>
        public BBParameter<bool> withParameters = false;

        private GameObject ObjectToSendTo
        {
            get { return objectToSendTo.value; }
        }
		
		protected override string info{
			get {return "Send Message '" + eventName.value + "'";}
		}

		protected override void OnExecute()
		{
            // Both branches use the same sender, recipient and name; only the integer payload
            // differs, so a param of 5 arrives as 5 only when withParameters is true, and as 0
            // otherwise.
            if (!withParameters.value)
            {
                MessageDispatcher.SendMessage(
                        this,
                        ObjectToSendTo,
                        eventName.value,
                        0,
                        0f
                    );
            }
            else
            {
                MessageDispatcher.SendMessage(
                        this,
                        ObjectToSendTo,
                        eventName.value,
                        param.value,
                        0f
                    );
            }
			EndAction(true);	
		}
	}
}
