/*
 * Keeps one string under a PlayerPrefs key. SetString stages a value that Save() writes, and
 * Save(string) writes its argument directly. Load, also run at Start when loadAtStart is set,
 * passes a stored non-empty value to OnLoadedEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class PlayerPrefsStringSaveLoad : MonoBehaviour
    {
        [SerializeField] private string key;
        [SerializeField] private bool loadAtStart;

        protected string str;

        [Serializable]
        public class LoadedEvent : UnityEvent<string> { }
            
        public LoadedEvent OnLoadedEvent;

        private void Start()
        {
            if (!loadAtStart) return;
            Load();
        }

        public void SetString(string s)
        {
            this.str = s;
        }

        public void Save(string s)
        {
            PlayerPrefs.SetString(key, s);
        }
        
        public void Save()
        {
            Save(str);
        }

        public void Load()
        {
            var s = PlayerPrefs.GetString(key, String.Empty);
            // An empty stored string counts as absent, so listeners never receive an empty value.
            if (string.IsNullOrEmpty(s))
            {
                Debug.Log("key is null" + key);
                return;
            }
            
            OnLoadedEvent?.Invoke(s);
        }
    }
}
