/*
 * Sends one named message carrying an integer to each GameObject in a blackboard list, one send
 * per entry with no delay, then succeeds.
 */
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;
using UnityEngine;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("Message Dispatcher")]
	public class EventDispatcherInList : ActionTask
    {

        [RequiredField]
		public BBParameter<string> eventName;
        [RequiredField]
		public BBParameter<int> param;

        [BlackboardOnly]
        public BBParameter<List<GameObject>> listToSendTo = new List<GameObject>();

        private List<GameObject> ListToSendTo
        {
            get { return listToSendTo.value; }
        }
		
		protected override string info{
			get {return "Send Message '" + eventName.value + "'";}
		}

		protected override void OnExecute()
		{
            // Each send names this task as sender and the entry as recipient, so an object listed
            // twice receives the message twice.
            for (int i=0; i < ListToSendTo.Count; i++) { 
                MessageDispatcher.SendMessage(
                        this,
                        ListToSendTo[i],
                        eventName.value,
                        param.value,
                        0f
                    );
            }
			EndAction(true);	
		}
	}
}
