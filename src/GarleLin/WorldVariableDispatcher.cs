/*
 * Relays world-variable changes as MessageDispatcher messages named WORLD_VARIABLE_CHANGED_ plus
 * the upper-cased variable name, which is the key WorldVariableListenerTMPProInt subscribes to.
 * Int and float changes arrive through separate overrides. Each goes out as a WorldVariableData
 * payload of the matching type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.CoreGameKit;
using com.ootii.Messages;

namespace GarleLin
{
    public class WorldVariableDispatcher : WorldVariableListener
    {   
        [SerializeField]
        private bool isDispatchOnStart;

        private void Start()
		{
            if (isDispatchOnStart)
			{
                StartCoroutine(CoSync());
            }
        }

        private IEnumerator CoSync()
		{
            // Waits one frame at a time until the tracker stops initializing, and only then reads
            // the variable.
            while (WorldVariableTracker.IsInitializing)
            {
                yield return null;
			}
            // The initial sync has no earlier value, so new and old both hold the current value.
            WorldVariableData<int> data = new WorldVariableData<int>
            {
                newValue = WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue,
                oldValue = WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue,
            };
            MessageDispatcher.SendMessage(this, "WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), data, 0);
        }

        public override void UpdateValue(int newValue, int oldVal)
		{
            var data = new WorldVariableData<int>
            {
                newValue = newValue,
                oldValue = oldVal,
            };
            MessageDispatcher.SendMessage(this, "WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), data, 0);
        }

        public override void UpdateFloatValue(float newValue, float oldVal)
		{
			var data = new WorldVariableData<float>
			{
				newValue = newValue,
				oldValue = oldVal,
			};
            MessageDispatcher.SendMessage(this, "WORLD_VARIABLE_CHANGED_" + variableName.ToUpper(), data, 0);
        }
    }
}
