/*
 * Forwards UI toggle values to the audio settings manager's sound-effect and music properties,
 * whose setters apply and store them; calls do nothing while no manager instance exists.
 */
using UnityEngine;

public class AudioButtons : MonoBehaviour
{
    void Start()
    {
        
    }

    public void ToggleSfx(bool value)
    {
        if (AudioSettingsManager.Instance == null)
        {
            return;
        }

        AudioSettingsManager.Instance.SfxStatus = value;
    }

    public void ToggleBgm(bool value)
    {
        if (AudioSettingsManager.Instance == null)
        {
            return;
        }

        AudioSettingsManager.Instance.BgmStatus = value;
    }


}
