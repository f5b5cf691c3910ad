/*
 * Set raises OnSet with the serialized gachaMachineId, so listeners wired in the inspector receive
 * that id.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class GachaMachineSetter : MonoBehaviour
    {
        [Serializable]
        public class SetEvent : UnityEvent<string> { }
        
        public SetEvent OnSet;
        [SerializeField] private string gachaMachineId;
        
        public void Set()
        {
            OnSet?.Invoke(gachaMachineId);
        }
    }
}
