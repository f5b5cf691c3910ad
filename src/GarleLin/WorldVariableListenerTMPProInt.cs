/*
 * Shows an int world variable in a text as prefix plus number; for example, prefix Score: and
 * value 12 give Score: 12. Start writes the current value. After that, the text follows change
 * messages sent under WORLD_VARIABLE_CHANGED_ plus the upper-cased name while the component is
 * enabled. The listener is removed on disable and on destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.Events;
using frame8.Logic.Misc.Other.Extensions;
using TMPro;
using com.ootii.Messages;

namespace GarleLin
{
    public class WorldVariableListenerTMPProInt : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private string prefix;
        [SerializeField]
        private string variableName;
        [SerializeField]
        private bool isTween;

        // Events
        public UpdatedEvent onUpdated;
        /// <summary>
        /// Receives the old value first, then the new one.
        /// </summary>
        [Serializable]
        public class UpdatedEvent : UnityEvent<int, int> { }

        #region MonoBehaviour

        private void Start()
        {
            UpdateText(WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue);
        }

        private IEnumerator CoUpdateText()
        {
            while (WorldVariableTracker.IsInitializing)
            {
                yield return null;
            }
            UpdateText(WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue);
        }

        private void OnEnable()
        {   
            MessageDispatcher.AddListener("WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), OnMessageRecieved, true);
        }

        private void OnDisable()
        {
            MessageDispatcher.RemoveListener("WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), OnMessageRecieved);
        }

        private void OnDestroy()
        {
            MessageDispatcher.RemoveListener("WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), OnMessageRecieved);
        }
        #endregion

        #region UI Functions
        
        public void UpdateText(int value)
        {
            textMesh.text = prefix + value.ToString();
        }

        private void OnMessageRecieved(IMessage message)
        {
            // The payload is cast to WorldVariableData<int>, so the sender must send that type
            // under this message name.
            int oldVal = ((WorldVariableData<int>)message.Data).oldValue;
            int newVal = ((WorldVariableData<int>)message.Data).newValue;
            if(onUpdated != null)
			{
                onUpdated.Invoke(oldVal, newVal);
            }
            // With isTween set, onUpdated still fires but the text stays unchanged here, so
            // whatever handles the event must update it.
            if(isTween)
			{
                return;
            }
            UpdateText(newVal);
        }

        #endregion
    }
}
