/*
 * Listens for the INPUTFIELD_STATUS_UPDATED message while enabled. After updatedDelay seconds it
 * writes the message's string payload into a status label and raises OnStatusChanged. Each message
 * starts its own coroutine, so messages that arrive close together are each applied separately
 * after the delay.
 */
using System.Collections;
using com.ootii.Messages;
using DoozyUI;
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class InputFieldStatus : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI statusField;
        [SerializeField] private float updatedDelay = 0.25f;

        void Start()
        {
        }

        private void OnEnable()
        {
            MessageDispatcher.AddListener("INPUTFIELD_STATUS_UPDATED", OnInputFieldStatusUpdated);
        }

        void OnDisable()
        {
            MessageDispatcher.RemoveListener("INPUTFIELD_STATUS_UPDATED", OnInputFieldStatusUpdated, true);
        }

        void OnDestroy()
        {
            MessageDispatcher.RemoveListener("INPUTFIELD_STATUS_UPDATED", OnInputFieldStatusUpdated, true);
        }

        void OnInputFieldStatusUpdated(IMessage msg)
        {
            // A payload that is not a string makes this cast throw.
            StartCoroutine(CoUpdate((string) msg.Data));
        }

        IEnumerator CoUpdate(string msg)
        {
            Debug.Log("CoUpdate: " + msg);
            yield return new WaitForSeconds(updatedDelay);

            statusField.text = msg;
            OnStatusChanged?.Invoke();
        }

        public UnityEngine.Events.UnityEvent OnStatusChanged;
    }
}
