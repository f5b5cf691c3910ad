/*
 * Broadcasts a toggle's bool as the message TOGGLE_UPDATED_ plus a name, either the inspector's
 * toggleName or one passed in.
 */
using com.ootii.Messages;
using UnityEngine;

namespace GarleLin
{
    public class ToggleDispatcher : MonoBehaviour
    {
        [SerializeField] private string toggleName;

        /// <summary>
        /// The parameter shadows the field here.
        /// </summary>
        public void SendToggle(string toggleName, bool val)
        {
            MessageDispatcher.SendMessage(this, "TOGGLE_UPDATED_" + toggleName, val, 0);
        }
        
        public void SendToggle(bool val)
        {
            MessageDispatcher.SendMessage(this, "TOGGLE_UPDATED_" + toggleName, val, 0);
        }
    }
}
