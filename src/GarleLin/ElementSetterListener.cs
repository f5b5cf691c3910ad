/*
 * While enabled, each "ELEMENT_SET" message points the assigned UIElementShowHide at the element
 * named by the message data, in the "uncategorized" category.
 */
using UnityEngine;
using DoozyUI;

namespace GarleLin
{
    /// <summary>
    /// Element setter listener.
    /// </summary>
    public class ElementSetterListener : MonoBehaviour
    {
        [SerializeField]
        private UIElementShowHide showHide;

        private void OnEnable()
        {
            com.ootii.Messages.MessageDispatcher.AddListener("ELEMENT_SET", OnMessageReceived);
        }

        private void OnDisable()
        {
            com.ootii.Messages.MessageDispatcher.RemoveListener("ELEMENT_SET", OnMessageReceived);
        }

        private void OnDestroy()
        {
            com.ootii.Messages.MessageDispatcher.RemoveListener("ELEMENT_SET", OnMessageReceived);
        }

        private void OnMessageReceived(com.ootii.Messages.IMessage message)
        {
            // The name comes from the payload's ToString, so a null payload throws here.
            showHide.SetElementName(message.Data.ToString(), "uncategorized");
        }
    }
}
