/*
 * On Start, copies the audio manager's current music and sound-effect flags onto the assigned
 * toggles so the UI shows the saved settings; unassigned toggles are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioButtonsSync : MonoBehaviour
{
    
    public Toggle bgmToggle;
    public Toggle sfxToggle;

    void Start()
    {
        this.SetAudioButtonStatus();
    }

    void SetAudioButtonStatus()
    {
        if (bgmToggle != null)
        {
            bgmToggle.isOn = AudioSettingsManager.Instance.BgmStatus;
        }

        if (sfxToggle != null)
        {
            sfxToggle.isOn = AudioSettingsManager.Instance.SfxStatus;
        }
    }
}
