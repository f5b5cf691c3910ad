/*
 * Three NodeCanvas conditions that turn ootii dispatcher messages into one-shot true results. Each
 * registers TriggerEvent for its message name when enabled and removes it when disabled. OnCheck
 * always answers false, so the condition becomes true only when a matching message arrives and
 * YieldReturn pushes true. The generic version also stores the message data on the blackboard, and
 * the list version stores it as a list.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using com.ootii.Messages;

namespace NodeCanvas.Tasks.CoreGameKit
{
    [Category("Message Dispatcher")]
    public class EventSubscriber : ConditionTask {

        [RequiredField]
        public BBParameter<string> eventName;

        protected override string info {
            get { return "Receive Message '" + eventName.value + "'"; ; }
        }

        protected override void OnEnable() {
            // The listener is registered under the name held at enable time, and removal uses the
            // name read at disable time, so eventName should stay the same while the task is
            // enabled.
            MessageDispatcher.AddListener(eventName.value, TriggerEvent);
        }

        protected override void OnDisable() {
            MessageDispatcher.RemoveListener(eventName.value, TriggerEvent);
        }


        protected override bool OnCheck() {
            return false;
        }

        private void TriggerEvent(IMessage msg) {
            YieldReturn(true);
        }
    }

    [Category("Message Dispatcher")]
    public class EventSubscriber<T> : ConditionTask
    {

        [RequiredField]
        public BBParameter<string> eventName;

        [BlackboardOnly]
        public BBParameter<T> param;

        protected override string info
        {
            get { return "Receive Message '" + eventName.value + "'"; ; }
        }

        protected override void OnEnable()
        {
            MessageDispatcher.AddListener(eventName.value, TriggerEvent);
        }

        protected override void OnDisable()
        {
            MessageDispatcher.RemoveListener(eventName.value, TriggerEvent);
        }

        protected override bool OnCheck()
        {
            return false;
        }

        private void TriggerEvent(IMessage msg)
        {
            // The message data must be a T, or the cast throws.
            param.value = (T)msg.Data;
            YieldReturn(true);
        }
    }

    [Category("Message Dispatcher")]
    public class EventSubscriberList<T> : ConditionTask
    {

        [RequiredField]
        public BBParameter<string> eventName;

        public BBParameter<List<T>> listToSave;

        protected override string info
        {
            get { return "Receive Message '" + eventName.value + "'"; ; }
        }

        protected override void OnEnable()
        {
            MessageDispatcher.AddListener(eventName.value, TriggerEvent);
        }

        protected override void OnDisable()
        {
            MessageDispatcher.RemoveListener(eventName.value, TriggerEvent);
        }

        protected override bool OnCheck()
        {
            return false;
        }

        private void TriggerEvent(IMessage msg)
        {
            // The data must be a List<T>; the same list reference is stored, not a copy.
            listToSave.value = (List<T>)msg.Data;
            YieldReturn(true);
        }
    }
}
