using UnityEngine;

/// <summary>
/// The intro's dialogue box: shows one line with each hero's portrait on or off.
/// </summary>
public class IntroDialogue : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshProUGUI dialogueText = null;
    [SerializeField] private string[] lines = null;
    [SerializeField] private GameObject tristanPortrait = null;
    [SerializeField] private GameObject maliaPortrait = null;

    /// <summary>
    /// Lines are numbered from 1, the first line being TutorialSequence's default count.
    /// </summary>
    public void CharacterDialogue(int index, bool showTristan, bool showMalia)
    {
        dialogueText.text = lines[index - 1];
        tristanPortrait.SetActive(showTristan);
        maliaPortrait.SetActive(showMalia);
    }
}
