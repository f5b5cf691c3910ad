/*
 * Plays one of two Master Audio sound groups, picked by the isSpecialAttack flag, without keeping
 * a handle. The flag must therefore be set before TriggerAttackSFX is called.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MiniBossAttackSFXHelper : MonoBehaviour
{
    [SerializeField]
    private bool _isSpecialAttack;
    [SoundGroupAttribute]
    [SerializeField]
    private string normalAtk_sfx;
    [SoundGroupAttribute]
    [SerializeField]
    private string specialAtk_sfx;

    public bool isSpecialAttack
    {
        get
        {
            return _isSpecialAttack;
        }
        set
        {
            _isSpecialAttack = value;
        }
    }

    public void TriggerAttackSFX ()
    {
        string sfx = isSpecialAttack ? specialAtk_sfx : normalAtk_sfx;
        MasterAudio.PlaySoundAndForget(sfx);
    }
}
