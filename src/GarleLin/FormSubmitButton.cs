/*
 * Enables a button only while the form is valid. The input field must hold exactly the required
 * number of characters, and when needTermsAndCondition is set the terms toggle must also be on.
 * The toggle and input handlers each store their result and then run Evaluate again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GarleLin
{
    public class FormSubmitButton : MonoBehaviour
    {
        [SerializeField] private bool evaluateAtStart;
        [SerializeField] private bool needTermsAndCondition;
        [SerializeField] private Button button;
        [SerializeField] private int characterRequirement;
        [SerializeField] private bool inputFieldPassed = false;
        [SerializeField] private bool termsAndConditionPassed = false;

        private void Start()
        {
            if (evaluateAtStart)
            {
                Evaluate();
            }
        }

        public void OnToggleValueChanged(bool value)
        {
            termsAndConditionPassed = value;
            Evaluate();
        }

        public void OnInputFieldValueChanged(string text)
        {
            // The length must match exactly, not just reach a minimum: with a requirement of 6,
            // both five and seven characters fail.
            inputFieldPassed = text.Length == characterRequirement;
            Evaluate();
        }
        
        private void Evaluate()
        {
            bool valid;
            if (needTermsAndCondition)
            {
                valid = termsAndConditionPassed && inputFieldPassed;
            }
            else
            {
                valid = inputFieldPassed;
            }

            button.interactable = valid;
        }
    }
}
