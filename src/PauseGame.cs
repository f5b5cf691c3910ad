/*
 * Pauses by setting timeScale to zero and swapping the gameplay controls and HUD for the pause
 * panel; PauseOff restores time and, when resuming, brings the controls and HUD back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DoozyUI;

public class PauseGame : MonoBehaviour
{
    [SerializeField] bool isResume;

    public void PauseOn ()
    {
        StartCoroutine(WaitPause(0.5f));
        // A timeScale of zero halts scaled time, so scaled animations and scaled waits stop until
        // timeScale is set back to 1.
        Time.timeScale = 0;
        
        UIManager.HideUiElement("Controls", "UI - Gameplay");
        UIManager.HideUiElement("HUDUI", "GameplayElements");

        UIManager.ShowUiElement("Pause", "GameplayElements");

    }

    public void PauseOff()
    {
        // When not resuming, only the pause panel is hidden, and the controls and HUD stay hidden.
        if (isResume)
        {
            Time.timeScale = 1;

            UIManager.HideUiElement("Pause", "GameplayElements");
            UIManager.ShowUiElement("Controls", "UI - Gameplay");
            UIManager.ShowUiElement("HUDUI", "GameplayElements");
        }
        else
        {
            Time.timeScale = 1;
            UIManager.HideUiElement("Pause", "GameplayElements");
        }
    }

    public void PauseOff(bool isResume)
    {
        // The mode is stored on the field, so later calls to the parameterless PauseOff follow the
        // same mode.
        this.isResume = isResume;
        if (this.isResume)
        {
            Time.timeScale = 1;

            UIManager.HideUiElement("Pause", "GameplayElements");
            UIManager.ShowUiElement("Controls", "UI - Gameplay");
            UIManager.ShowUiElement("HUDUI", "GameplayElements");
        }
        else
        {
            Time.timeScale = 1;
            UIManager.HideUiElement("Pause", "GameplayElements");
        }
    }

    IEnumerator WaitPause(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
