/*
 * Shows a "count/limit" label for a TextMeshPro input field and colours it by state: one colour at
 * zero, one below the limit and one when the limit is reached. The limit is copied from the input
 * field at Start.
 */
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class InputFieldCount : MonoBehaviour
    {
        [SerializeField] private TMP_InputField inputField;
        [SerializeField] private TextMeshProUGUI textMesh;

        [SerializeField] private int characterLimit;

        [SerializeField] private int currentCharacterCount;

        [SerializeField] private Color equalColor;
        [SerializeField] private Color lessThanColor;
        [SerializeField] private Color zeroColor;

        void Start()
        {
            textMesh.color = zeroColor;
            characterLimit = inputField.characterLimit;
        }

        public void OnInputFieldValueChanged(string text)
        {
            currentCharacterCount = text.Length;
            textMesh.text = $"{currentCharacterCount.ToString()}/{characterLimit}";

            // The limit is checked first, so a limit of 0 with empty text shows equalColor rather
            // than zeroColor.
            if (currentCharacterCount == characterLimit)
            {
                textMesh.color = equalColor;
                return;
            }

            if (currentCharacterCount == 0)
            {
                textMesh.color = zeroColor;
            }
            else
            {
                textMesh.color = lessThanColor;
            }
        }
    }
}
