/*
 * Describes an asset that wraps the data for one notification: prefab name, lifetime, title,
 * message template, button texts, icon and button callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    [CreateAssetMenu]
    public class NotificationConfig : ScriptableObject
    {
        [EasyEditor.Inspector(rendererType = "InlineClassRenderer")]
        public NotificationData data;
    }

    [Serializable]
    public class NotificationData
    {
        public string prefabName;
        public float lifetime;
        public string title;
        public string message;
        public string[] buttonTexts;
        public Sprite icon;
        /// <summary>
        /// Unity does not serialize delegates, so this callback is never saved with the asset and
        /// has to be set in code at runtime.
        /// </summary>
        public UnityAction<string> buttonCallback;
    }
}
