// Stand-in for DoozyUI's UIManager: shows and hides the scene's UIElements by name and category (any case)
// and shows notifications, every one recorded for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI
{
    public static class UIManager
    {
        public const string DefaultCategory = "Uncategorized";
        internal static readonly List<UIElement> elements = new List<UIElement>();
        /// <summary>For the host: every notification shown or queued, in order (the host may clear it).</summary>
        public static readonly List<UINotification> Notifications = new List<UINotification>();
        static readonly Queue<UINotification> queue = new Queue<UINotification>();

        static string Key(string category) { return (category ?? DefaultCategory).ToLowerInvariant(); }

        /// <summary>For the host: the live elements with that name and category.</summary>
        public static List<UIElement> GetUiElements(string elementName, string elementCategory = DefaultCategory)
        {
            elements.RemoveAll(e => e == null);
            return elements.Where(e => e.elementName == elementName && Key(e.elementCategory) == Key(elementCategory)).ToList();
        }

        /// <summary>For the host: whether an element with that name and category is shown.</summary>
        public static bool IsVisible(string elementName, string elementCategory = DefaultCategory)
        {
            return GetUiElements(elementName, elementCategory).Any(e => e.isVisible);
        }

        public static void ShowUiElement(string elementName, bool instantAction = false) { Set(elementName, DefaultCategory, true, instantAction); }
        public static void ShowUiElement(string elementName, string elementCategory, bool instantAction = false) { Set(elementName, elementCategory, true, instantAction); }
        public static void HideUiElement(string elementName, bool instantAction = false) { Set(elementName, DefaultCategory, false, instantAction); }
        public static void HideUiElement(string elementName, string elementCategory, bool instantAction = false) { Set(elementName, elementCategory, false, instantAction); }

        static void Set(string elementName, string elementCategory, bool show, bool instant)
        {
            foreach (var e in GetUiElements(elementName, elementCategory))
                if (show) e.Show(instant); else e.Hide(instant);
        }

        public static UINotification ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string title, string message, Sprite icon)
        {
            return Show(prefabName, null, lifetime, addToNotificationQueue, title, message, icon, null, null, null, null);
        }
        public static UINotification ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string title, string message, Sprite icon,
            string[] buttonNames, UnityAction[] buttonCallback, UnityAction hideCallback = null)
        {
            return Show(prefabName, null, lifetime, addToNotificationQueue, title, message, icon, buttonNames, null, buttonCallback, hideCallback);
        }
        public static UINotification ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string title, string message, Sprite icon,
            string[] buttonNames, string[] buttonTexts, UnityAction[] buttonCallback, UnityAction hideCallback)
        {
            return Show(prefabName, null, lifetime, addToNotificationQueue, title, message, icon, buttonNames, buttonTexts, buttonCallback, hideCallback);
        }
        public static UINotification ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string[] buttonNames,
            UnityAction[] buttonCallback, UnityAction hideCallback)
        {
            return Show(prefabName, null, lifetime, addToNotificationQueue, null, null, null, buttonNames, null, buttonCallback, hideCallback);
        }
        public static UINotification ShowNotification(GameObject notificationPrefab, float lifetime, bool addToNotificationQueue, string title = null,
            string message = null, Sprite icon = null, string[] buttonNames = null, string[] buttonTexts = null, UnityAction[] buttonCallback = null, UnityAction hideCallback = null)
        {
            return Show(notificationPrefab != null ? notificationPrefab.name : null, notificationPrefab, lifetime, addToNotificationQueue, title, message, icon, buttonNames, buttonTexts, buttonCallback, hideCallback);
        }

        /// <summary>Makes the notification from its prefab (given, or under Resources by name; a bare object when the
        /// host put none there). A queued one waits, and null is returned, while another is shown.</summary>
        static UINotification Show(string prefabName, GameObject prefab, float lifetime, bool queued, string title, string message, Sprite icon,
            string[] buttonNames, string[] buttonTexts, UnityAction[] buttonCallback, UnityAction hideCallback)
        {
            var n = new UINotification.Data
            {
                prefabName = prefabName, prefab = prefab ?? Resources.Load<GameObject>(prefabName ?? ""), lifetime = lifetime, title = title, message = message, icon = icon,
                buttonNames = buttonNames ?? new string[0], buttonTexts = buttonTexts ?? new string[0], buttonCallbacks = buttonCallback ?? new UnityAction[0], hideCallback = hideCallback
            };
            if (queued && Notifications.Any(x => x != null && x.isVisible))
            {
                var waiting = UINotification.Make(n, false);
                Notifications.Add(waiting);
                queue.Enqueue(waiting);
                return null;
            }
            var shown = UINotification.Make(n, true);
            Notifications.Add(shown);
            return shown;
        }

        internal static void OnHidden()
        {
            while (queue.Count > 0)
            {
                var next = queue.Dequeue();
                if (next == null) continue;
                next.Appear();
                return;
            }
        }
    }
}
