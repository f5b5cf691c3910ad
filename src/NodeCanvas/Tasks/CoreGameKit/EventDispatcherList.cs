/*
 * Sends a named message whose payload is the whole blackboard list of T, from this task with no
 * delay, then succeeds.
 */
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;
using UnityEngine;

namespace NodeCanvas.Tasks.CoreGameKit
{
	[Category("Message Dispatcher")]
	public class EventDispatcherList<T> : ActionTask
    {

		[RequiredField]
		public BBParameter<string> eventName;
		/// <summary>
		/// Only a blackboard variable can be bound here, so the list sent is the one other nodes
		/// read from that variable.
		/// </summary>
		[BlackboardOnly]
		public BBParameter<List<T>> listToSend;
		
		protected override string info{
			get {return "Send Message '" + eventName.value + "'";}
		}

		protected override void OnExecute()
		{
            MessageDispatcher.SendMessage(this, eventName.value, listToSend.value, 0f);
			EndAction(true);	
		}
	}
}
