/*
 * Fills one mission slot with its icon, progress, reward and objective text, and sets whether the
 * progress text and the claim button are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MissionStatusDisplay : MonoBehaviour
{
    [SerializeField] Image iconContainer;

    [SerializeField] Transform progressTextContainer;
    [SerializeField] TextMeshProUGUI progressText;
    [SerializeField] TextMeshProUGUI rewardText;

    [SerializeField] TextMeshProUGUI objectiveText;

    [SerializeField] Button claimButton;


    public void DisplayStatus(Mission mission, bool inGameDisplay)
    {
        // During gameplay the current run's statistic is added to the stored progress for display
        // only; for example, stored 4 plus 3 this run against a goal of 10 shows 7/10.
        int progress = inGameDisplay ? mission.GetProgress() + MonoSingleton<PlaythroughStatsManager>.Instance.GetStatistic(mission._MissionType.Objective) : mission.GetProgress();
        bool isDone = progress >= mission.GetGoal() ? true : false;

        iconContainer.sprite = mission._MissionType.Icon;
        progressText.text = !isDone ? $"{progress}/{mission.GetGoal()}" : "Done";
        rewardText.text = $"Reward <sprite=\"coin_text\" index=0> {mission.GetReward()}";
        objectiveText.text = $"Defeat {mission.GetGoal()} {mission._MissionType.Objective.value}!";

        progressTextContainer.gameObject.SetActive(inGameDisplay || !isDone);
        // Claiming is offered only outside gameplay, and only once progress has reached the goal.
        claimButton.gameObject.SetActive(inGameDisplay ? false : isDone);
    }
}
