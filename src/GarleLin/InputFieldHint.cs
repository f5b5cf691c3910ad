/*
 * Shows this GameObject only while the watched input field has text, and can hide it at Start
 * before any typing.
 */
using UnityEngine;

namespace GarleLin
{
    public class InputFieldHint : MonoBehaviour
    {
        [SerializeField] private bool hideAtStart;

        private void Start()
        {
            if (hideAtStart)
            {
                gameObject.SetActive(false);
            }
        }

        public void OnInputFieldValueChanged(string text)
        {
            gameObject.SetActive(text.Length > 0);
        }
    }
}
