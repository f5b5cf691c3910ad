/*
 * Button targets that forward training confirmation and training skip to the CharacterTraining
 * singleton.
 */
using DarkTonic.MasterAudio;
using plyGame;
using UnityEngine;

public class TrainingConfirmation : MonoBehaviour
{
    public void ConfirmTraining()
    {
        CharacterTraining.Instance.StartTraining();
    }

    public void ConfirmTrainingSkip()
    {        
        CharacterTraining.Instance.SkipTraining();
    }
}
