/*
 * Drives one trainee's training panel: rank text, cost labels on the train and skip buttons, a
 * countdown with a progress bar, and a greyscale portrait while skipping is offered. Init picks
 * the trainee from the CharacterTraining singleton by displayType and must run before the other
 * methods, since each of them reads Trainee. Each panel links to the other, so showing the skip
 * button on one hides both train buttons. At max level, the train button and cost elements are
 * hidden.
 */
using System;
using plyGame;
using UnityEngine;
using UnityEngine.UI;

public class TrainingDisplay : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshProUGUI durationText = null;
    [SerializeField] private TMPro.TextMeshProUGUI rankText = null;
    [SerializeField] private Image costContainer = null;
    [SerializeField] private TMPro.TextMeshProUGUI costText = null;
    [SerializeField] private UltimateStatusBar statusBar = null;
    [SerializeField] private Button trainButton = null;
    [SerializeField] private Button skipButton = null;
[SerializeField] private Image portrait = null;
[SerializeField] private Sprite portraitGreyscale = null;
    /// <summary>
    /// The other character's panel; its train button is shown or hidden together with this one's.
    /// </summary>
    [SerializeField] private TrainingDisplay otherDisplay = null;

    private plyGame.Actor trainee = null;
    public plyGame.Actor Trainee { get => trainee; private set => trainee = value; }

    private enum DisplayType { Tristan, Malia}
    [SerializeField] DisplayType displayType = DisplayType.Tristan;

    public void Init()
    {
        // The chosen actor must already have a class, because the level check below reads it.
        Trainee = displayType == DisplayType.Tristan? CharacterTraining.Instance.Tristan : CharacterTraining.Instance.Malia;
        // At max level the train button is hidden here; otherwise its current state is left
        // unchanged.
        if (Trainee.actorClass.currLevel == trainee.actorClass.maxLevel)
        {
            ShowTrainButton(false);
        }
        RefreshRankDisplay();
        RefreshCostDisplay(false);
    }

    public void ResetDisplay()
    {
        durationText.text = string.Format("Available");
        RefreshCostDisplay(false);
        // A status of 0 out of 1 empties the progress bar.
        statusBar.UpdateStatus(0, 1);
    }

    public void RefreshDurationDisplay(TimeSpan remainingTime, float remainingPercent)
    {
        // Hours is the component, not the total, so anything of a day or more loses whole days.
        // One second is added first, so 0 shows as 1 and 59 rolls over into the minutes.
        remainingTime = remainingTime.Add(TimeSpan.FromSeconds(1));
        // For example, 1 h 5 min 9 s remaining becomes 1:05:10 after the added second.
        durationText.text = string.Format("<color=#A8DF00>Training</color>\n{0}:{1:D2}:{2:D2}", remainingTime.Hours, remainingTime.Minutes, remainingTime.Seconds);
        statusBar.UpdateStatus(remainingPercent, 1);
    }

    public void RefreshRankDisplay()
    {
        if (Trainee.actorClass.currLevel != Trainee.actorClass.maxLevel)
        {
            // For example, level 3 shows Rank 3, an arrow sprite, then a coloured Rank 4.
            rankText.text = string.Format("Rank {0} <sprite=\"arrow\" index=0> <color=#E4EC00>Rank {1}</color>", trainee.actorClass.currLevel, trainee.actorClass.currLevel + 1);
        }
        else
        {
            rankText.text = string.Format("Max Rank");
        }
    }

    public void RefreshCostDisplay(bool isSkipping)
    {
        // At max level both cost elements are hidden and neither button label is updated.
        if (Trainee.actorClass.currLevel == Trainee.actorClass.maxLevel)
        {
            costContainer.gameObject.SetActive(false);
            costText.gameObject.SetActive(false);
            return;
        }

        if (!isSkipping)
        {
            // The train cost is the cost_train attribute truncated to an integer, so 149.9 shows
            // as 149.
            trainButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = string.Format("TRAIN\n<sprite=\"grid\" index=0> {0}", (int)Trainee.actorClass.GetAttribute("cost_train").Value);
        }
        else
        {
            // The skip cost is the remaining hours rounded up, so 2 h 10 min costs 3; it comes
            // from TimeUtility, not from the trainee.
            int costPerHour = Mathf.CeilToInt((float)TimeUtility.RemainingTime().TotalHours);
            skipButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = string.Format("SKIP\n<sprite=\"grid\" index=1> {0}", costPerHour);
        }
    }

    public void ShowSkipButton(bool show)
    {
        skipButton.gameObject.SetActive(show);
        ShowTrainButton(!show);
        otherDisplay.ShowTrainButton(!show);
// The greyscale sprite overrides the portrait while skipping is offered; null restores the normal
// sprite.
portrait.overrideSprite = show? portraitGreyscale : null;
    }

    private void ShowTrainButton(bool show)
    {
        // At max rank the train button stays hidden whatever show is.
        if (Trainee.actorClass.currLevel == Trainee.actorClass.maxLevel)
        {
            trainButton.gameObject.SetActive(false);
        }
        else
        {
            trainButton.gameObject.SetActive(show);
        }
    }
}
