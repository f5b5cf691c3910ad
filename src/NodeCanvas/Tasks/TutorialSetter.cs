/*
 * Tutorial steps fill the panel's text and switch five objects on or off; the two methods touch
 * separate fields, so a step may call either, in any order.
 */
using UnityEngine;

/// <summary>
/// The tutorial's panel: shows a step's text and switches its continue text, pointers and
/// continue button.
/// </summary>
public class TutorialSetter : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshProUGUI tutorialText = null;
    [SerializeField] private GameObject continueText = null;
    [SerializeField] private GameObject pointer1 = null;
    [SerializeField] private GameObject pointer2 = null;
    [SerializeField] private GameObject pointer3 = null;
    [SerializeField] private GameObject continueButton = null;

    public void SetTutorialData(string text)
    {
        tutorialText.text = text;
    }

    /// <summary>
    /// Each flag sets its object's active state outright, so every call decides all five; all five
    /// fields must be assigned in the inspector.
    /// </summary>
    public void EnableDisableTutorialObj(bool showContinueText, bool showPointer1, bool showPointer2, bool showPointer3, bool showContinueButton)
    {
        continueText.SetActive(showContinueText);
        pointer1.SetActive(showPointer1);
        pointer2.SetActive(showPointer2);
        pointer3.SetActive(showPointer3);
        continueButton.SetActive(showContinueButton);
    }
}
