// Stand-in for DoozyUI's UINotification: a shown notification with its title and message for the host to read,
// and its buttons' callbacks; a button click (ClickButton, as the player would) calls its callback and hides
// it; it hides by itself after its lifetime (unscaled seconds, -1 for never) and is then destroyed.
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI
{
    public class UINotification : MonoBehaviour
    {
        internal class Data
        {
            public string prefabName, title, message;
            public GameObject prefab;
            public float lifetime;
            public Sprite icon;
            public string[] buttonNames, buttonTexts;
            public UnityAction[] buttonCallbacks;
            public UnityAction hideCallback;
        }

        Data data = new Data();
        public string title { get { return data.title; } }
        public string message { get { return data.message; } }
        /// <summary>Shown now (a queued one is not yet; a hidden one no longer).</summary>
        public bool isVisible { get; private set; }
        public bool wasHidden { get; private set; }

        internal static UINotification Make(Data data, bool show)
        {
            var go = data.prefab != null ? Instantiate(data.prefab) : new GameObject(data.prefabName ?? "Notification");
            go.SetActive(false);
            var n = go.GetComponent<UINotification>() ?? go.AddComponent<UINotification>();
            n.data = data;
            if (show) n.Appear();
            return n;
        }

        internal void Appear()
        {
            gameObject.SetActive(true);
            isVisible = true;
            if (data.lifetime > 0f) DOTween.Timer(data.lifetime, () => { if (this != null && isVisible) HideNotification(false); }).target = this;
        }

        /// <summary>For the host: clicks the named button, calling its callback, then hides the notification.</summary>
        public void ClickButton(string buttonName)
        {
            int index = Array.IndexOf(data.buttonNames, buttonName);
            if (index < 0) throw new ArgumentException("No button named '" + buttonName + "' on notification " + data.prefabName);
            ClickButton(index);
        }
        /// <summary>For the host: clicks the button at that index (left to right).</summary>
        public void ClickButton(int index)
        {
            if (!isVisible) return;
            if (index < data.buttonCallbacks.Length) data.buttonCallbacks[index]?.Invoke();
            HideNotification(false);
        }

        public void HideNotification(bool instantAction)
        {
            if (!isVisible) return;
            isVisible = false;
            wasHidden = true;
            data.hideCallback?.Invoke();
            Destroy(gameObject);
            UIManager.OnHidden();
        }
    }
}
