/*
 * Shows an inventory item's stats on single-layer bars. The item actor is looked up by id, and
 * once it has a class its stats are loaded and each bar shows its fraction clamped between that
 * bar's minimum and 1.
 */
using System.Collections;
using System.Collections.Generic;
using Gacha;
using UnityEngine;

public class StatsDisplayInventory : StatsDisplay
{
    public void RefreshStatsDisplay(string id)
    {
        // The lookup happens at call time, and Find must return an actor, because the wait reads
        // its class every frame.
        StartCoroutine(CoRefreshStats(ActorItemManager.instance.Find(id)));
    }

    private IEnumerator CoRefreshStats(plyGame.Actor itemActor)
    {
        yield return new WaitUntil(() => itemActor.actorClass != null);
        RefreshStats(itemActor);
    }

    private void RefreshStats(plyGame.Actor itemActor)
    {
        LoadStats(itemActor);
        if (healthBar)
        {
            healthBar.UpdateStatus(Mathf.Clamp(Health, minHealthPercent, 1), 1);
        }
        if (attackBar)
        {
            attackBar.UpdateStatus(Mathf.Clamp(Attack, minAttackPercent, 1), 1);
        }
        if (skillBar)
        {
            skillBar.UpdateStatus(Mathf.Clamp(Skill, minSkillPercent, 1), 1);
        }
    }
}
