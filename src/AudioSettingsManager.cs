/*
 * Keeps one persistent audio settings object that loads music and sound-effect on/off flags from
 * stored preferences, applies them to MasterAudio, and lets other code change them through
 * properties. Awake keeps a single instance alive across scenes, Start loads and then applies, and
 * each property setter updates MasterAudio, the stored preference and the field together, so all
 * three stay in step.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class AudioSettingsManager : MonoBehaviour
{
    public static AudioSettingsManager Instance { get; private set; }

    bool _sfxStatus = false;
    bool _bgmStatus = false;

    string sfxKey = "SfxStatus";
    string bgmKey = "BgmStatus";
    void Awake()
    {
        // A second copy, such as one created when a scene loads again, destroys itself, so the
        // first instance and its loaded flags stay in use.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            Instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        Initialize();

        this.ApplySettings();
    }

    private void Initialize()
    {
        // On first run the key is missing, so it is written as true and both channels default to
        // on.
        if (!PlayerPrefsPlus.HasKey(bgmKey))
        {
            PlayerPrefsPlus.SetBool(bgmKey, true);
            _bgmStatus = true;
        }
        else
        {
            _bgmStatus = PlayerPrefsPlus.GetBool(bgmKey);
        }

        if (!PlayerPrefsPlus.HasKey(sfxKey))
        {
            PlayerPrefsPlus.SetBool(sfxKey, true);
            _sfxStatus = true;
        }
        else
        {
            _sfxStatus = PlayerPrefsPlus.GetBool(sfxKey);
        }

    }

    public void ApplySettings()
    {
        if (_bgmStatus)
        {
            MasterAudio.UnmuteAllPlaylists();
        }
        else
        {
            MasterAudio.MuteAllPlaylists();
        }

        // Sound effects are driven through the mixer mute flag, so on means not muted.
        MasterAudio.MixerMuted = !(_sfxStatus);
        
    }

    public bool BgmStatus
    {
        get { return _bgmStatus; }
        set {

            if (value)
            {
                MasterAudio.UnmuteAllPlaylists();
            }
            else
            {
                MasterAudio.MuteAllPlaylists();
            }

            PlayerPrefsPlus.SetBool(bgmKey, value);
            _bgmStatus = value;
            
            
        }
    }

    public bool SfxStatus
    {
        get { return _sfxStatus; }
        set {
            MasterAudio.MixerMuted = !(value);

            PlayerPrefsPlus.SetBool(sfxKey, value);
            _sfxStatus = value;
        }
    }





}
