/*
 * Shows two layers per bar for an actor: current stats under currentStatsId and next-level stats
 * under projectedStatsId. After drawing the current layer, it raises the class level by one, loads
 * stats again through the base, draws the projected layer and puts the saved level back.
 */
using System.Collections;
using UnityEngine;
using plyGame;

public class StatsDisplayTraining : StatsDisplay
{
    [SerializeField] private string currentStatsId = null;
    [SerializeField] private string projectedStatsId = null;
    [SerializeField] private plyGame.Actor actor = null;

    public void RefreshStatsDisplay()
    {
        StartCoroutine(CoRefreshStats(actor));
    }

    private IEnumerator CoRefreshStats(Actor actor)
    {
        yield return new WaitUntil(() => actor.actorClass != null);
        RefreshStats(actor);
    }

    private void RefreshStats(Actor actor)
    {
        LoadStats(actor);
        if (healthBar)
        {
            healthBar.UpdateStatus(currentStatsId, Mathf.Clamp(Health, minHealthPercent, 1), 1);
        }
        if (attackBar)
        {
            attackBar.UpdateStatus(currentStatsId, Mathf.Clamp(Attack, minAttackPercent, 1), 1);
        }
        if (skillBar)
        {
            skillBar.UpdateStatus(currentStatsId, Mathf.Clamp(Skill, minSkillPercent, 1), 1);
        }

        // The level is raised only for the second load; for example, at level 4 the projected
        // layer shows level 5 values.
        int currentLevel = actor.actorClass.currLevel;
        actor.actorClass.currLevel += 1;
        LoadStats(actor);

        if (healthBar)
        {
            healthBar.UpdateStatus(projectedStatsId, Mathf.Clamp(Health, minHealthPercent, 1), 1);
        }
        if (attackBar)
        {
            attackBar.UpdateStatus(projectedStatsId, Mathf.Clamp(Attack, minAttackPercent, 1), 1);
        }
        if (skillBar)
        {
            skillBar.UpdateStatus(projectedStatsId, Mathf.Clamp(Skill, minSkillPercent, 1), 1);
        }
        // Restores the level saved above, so the actor ends at its original level.
        actor.actorClass.currLevel = currentLevel;
    }

}
