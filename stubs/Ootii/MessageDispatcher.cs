// Stand-in for ootii's message dispatcher: lets the game's scripts run here without the plug-in. Listeners by
// message type; a message without delay goes out at once, a delayed one when the host's frames reach its time.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.ootii.Messages
{
    public delegate void MessageHandler(IMessage rMessage);

    public interface IMessage
    {
        string Type { get; set; }
        object Data { get; set; }
        float Delay { get; set; }
    }

    public class Message : IMessage
    {
        public string Type { get; set; }
        public object Sender { get; set; }
        public object Recipient { get; set; }
        public object Data { get; set; }
        public float Delay { get; set; }
    }

    public static class MessageDispatcher
    {
        /// <summary>Listens for messages of a type. Changes made while a message goes out apply from the next one.</summary>
        public static void AddListener(string rMessageType, MessageHandler rHandler, bool rImmediate = false)
        {
            var listeners = MessageDispatcherUpdater.Get(true).listeners;
            if (!listeners.TryGetValue(rMessageType, out var list)) listeners[rMessageType] = list = new List<MessageHandler>();
            if (!list.Contains(rHandler)) list.Add(rHandler);
        }

        public static void RemoveListener(string rMessageType, MessageHandler rHandler, bool rImmediate = false)
        {
            var live = MessageDispatcherUpdater.Get(false);
            if (live != null && live.listeners.TryGetValue(rMessageType, out var list)) list.Remove(rHandler);
        }

        public static void SendMessage(string rType, float rDelay = 0f) { SendMessage(null, null, rType, null, rDelay); }
        public static void SendMessageData(string rType, object rData, float rDelay = 0f) { SendMessage(null, null, rType, rData, rDelay); }
        public static void SendMessage(object rSender, string rType, object rData, float rDelay) { SendMessage(rSender, null, rType, rData, rDelay); }

        /// <summary>The recipient travels with the message; every listener of the type hears it.</summary>
        public static void SendMessage(object rSender, object rRecipient, string rType, object rData, float rDelay)
        {
            SendMessage(new Message { Sender = rSender, Recipient = rRecipient, Type = rType, Data = rData, Delay = rDelay });
        }

        public static void SendMessage(IMessage rMessage)
        {
            if (rMessage.Delay > 0f) MessageDispatcherUpdater.Get(true).pending.Add((Time.time + rMessage.Delay, rMessage));
            else Deliver(rMessage);
        }

        internal static void Deliver(IMessage message)
        {
            var live = MessageDispatcherUpdater.Get(false);
            if (live == null || !live.listeners.TryGetValue(message.Type, out var list)) return;
            foreach (var handler in list.ToList()) handler(message);
        }
    }

    /// <summary>Hidden object that holds the listeners and sends delayed messages as frames pass.</summary>
    sealed class MessageDispatcherUpdater : MonoBehaviour
    {
        static MessageDispatcherUpdater live;
        internal readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();
        internal readonly List<(float due, IMessage message)> pending = new List<(float, IMessage)>();

        internal static MessageDispatcherUpdater Get(bool create)
        {
            if (live == null && create)
            {
                var go = new GameObject("[MessageDispatcher]") { hideFlags = HideFlags.HideAndDontSave };
                DontDestroyOnLoad(go);
                live = go.AddComponent<MessageDispatcherUpdater>();
            }
            return live == null ? null : live;
        }

        void Update()
        {
            foreach (var entry in pending.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
            {
                pending.Remove(entry);
                MessageDispatcher.Deliver(entry.message);
            }
        }
    }
}
