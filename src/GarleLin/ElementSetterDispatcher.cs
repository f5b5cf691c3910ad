using UnityEngine;
using com.ootii.Messages;

namespace GarleLin
{
    /// <summary>
    /// Element setter dispatcher.
    /// </summary>
    public class ElementSetterDispatcher : MonoBehaviour
    {
        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="elementId">Element identifier.</param>
        public void SendMessage(string elementId)
        {
            // Every active ElementSetterListener gets this id, with no delay.
            MessageDispatcher.SendMessage(this, "ELEMENT_SET", elementId, 0);
        }
    }
}
