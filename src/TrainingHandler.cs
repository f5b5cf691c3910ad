/*
 * Routes training updates to one of two training panels. SetTrainee picks the current panel, and
 * the refresh methods act only on that panel, so SetTrainee must run before them. Init initialises
 * both panels.
 */
using plyGame;
using UnityEngine;

public class TrainingHandler : MonoBehaviour
{
    [SerializeField] TrainingDisplay maliaDisplay = null;
    [SerializeField] TrainingDisplay tristanDisplay = null;

    private TrainingDisplay currentDisplay;

    public void Init()
    {
        maliaDisplay.Init();
        tristanDisplay.Init();
    }

    public void SetTrainee(string traineeType)
    {
        // Any value other than the Tristan key selects the Malia panel.
        currentDisplay = traineeType == LaLunaPlayerPrefKeys.TristanCharacter ? tristanDisplay : maliaDisplay;
    }

    public void RefreshCostText(bool isSkipping)
    {
        currentDisplay.RefreshCostDisplay(isSkipping);
    }

    public void ShowSkipButton(bool show)
    {
        currentDisplay.ShowSkipButton(show);
    }

    public void UpdateTraining(System.TimeSpan remainingTime, float remainingPercent)
    {
        currentDisplay.RefreshDurationDisplay(remainingTime, remainingPercent);
        // The skip label is refreshed on every update because its cost follows the remaining time.
        currentDisplay.RefreshCostDisplay(true);
    }

    public void FinishTraining()
    {
        currentDisplay.RefreshRankDisplay();
        currentDisplay.RefreshCostDisplay(false);
        // ResetDisplay then shows Available, empties the bar and refreshes the train cost label
        // again.
        currentDisplay.ResetDisplay();
    }
}
