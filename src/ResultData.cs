/*
 * Fills three result text fields from the game manager's kill and coin counts, and sets the Coins
 * world variable back to 0.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using TMPro;

public class ResultData : MonoBehaviour
{
    public TextMeshProUGUI coins, killed, score;

    public void UpdateResult()
    {
        //Use this if score is based on killed and coins gained
        var enemyKilled = GameManager.Instance.GetEnemyKillCount();
        var coinsGained = GameManager.Instance.GetCoinsEarned();
        // Score is kills plus coins, e.g. 12 kills and 30 coins show 42.
        int calcScore = enemyKilled + coinsGained;
        score.text = calcScore.ToString();
        killed.text = enemyKilled.ToString();
        coins.text = coinsGained.ToString();
    }

    public void Reset()
    {
        WorldVariableTracker.GetWorldVariable("Coins").SetIntValueIfAllowed(0);
    }
}
