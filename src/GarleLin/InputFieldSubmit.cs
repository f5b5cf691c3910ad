/*
 * Sends the input field's current text as the message INPUTFIELD_SUBMIT_ plus this component's
 * name; a name of Phone gives INPUTFIELD_SUBMIT_Phone.
 */
using com.ootii.Messages;
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class InputFieldSubmit : MonoBehaviour
    {
        [SerializeField] private string name;
        [SerializeField] private TMP_InputField inputField;
        
        public void Submit()
        {
            Debug.Log("Message: INPUTFIELD_SUBMIT_" + name);
            MessageDispatcher.SendMessage(this,"INPUTFIELD_SUBMIT_" + name, inputField.text, 0);
        }
    }
}
