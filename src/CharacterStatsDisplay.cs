/*
 * Fills a rank label and three status bars from an actor's attributes, using a coroutine that
 * waits until the actor has a class. RefreshStats reads the level, calls LoadStats and draws the
 * bars from the fields LoadStats leaves behind. LoadStats writes a chosen level into the class,
 * reads health, averaged attack and skill, and turns each into a fraction of its maximum floored
 * to one decimal, then puts the real level back. When isProjectingStats is set, each bar gets two
 * layers keyed by string IDs: the current level and the level above it.
 */
using System.Collections;
using UnityEngine;

public class CharacterStatsDisplay : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshProUGUI rankText = null;
    [SerializeField] private UltimateStatusBar healthBar = null;
    [SerializeField] private UltimateStatusBar attackBar = null;
    [SerializeField] private UltimateStatusBar skillBar = null;
    /// <summary>
    /// These divisors turn raw attribute values into bar fractions; for example, 25000 health over
    /// 50000 gives 0.5.
    /// </summary>
    [SerializeField] private int maxHealth = 50000;
    [SerializeField] private int maxAttack = 8000;
    [SerializeField] private int maxSkill = 1000;
    /// <summary>
    /// Each bar fraction is clamped between this floor and 1, so a weak stat still shows a sliver
    /// and a stat above its maximum fills the bar.
    /// </summary>
    [Range(0, 1)][SerializeField] private float minHealthPercent = 0.1f;
    [Range(0, 1)][SerializeField] private float minAttackPercent = 0.1f;
    [Range(0, 1)][SerializeField] private float minSkillPercent = 0.1f;

    /// <summary>
    /// When set, bars are drawn through the two layer IDs below instead of the single plain status.
    /// </summary>
    [SerializeField] private bool isProjectingStats = false;
    private const string currentStatsID = "current_stats";
    private const string projectedStatsID = "projected_stats";

    [SerializeField] private plyGame.Actor actor = null;



    /// <summary>
    /// Blocks overlapping refreshes. It is set in RefreshStatsDisplay and cleared when the
    /// coroutine ends or the display is disabled.
    /// </summary>
    private Coroutine coRefreshStatsDisplay = null;

    /// <summary>
    /// These hold the normalised results of the last LoadStats call, which RefreshStats reads right
    /// after; each LoadStats call overwrites them.
    /// </summary>
    private float health = 0;
    private float attack = 0;
    private float skill = 0;

    public void ResetStatsDisplay()
    {
        if (healthBar)
        {
            // A status of 0 out of 1 empties the bar.
            healthBar.UpdateStatus(0, 1);
        }
        if (attackBar)
        {
            attackBar.UpdateStatus(0, 1);
        }
        if (skillBar)
        {
            skillBar.UpdateStatus(0, 1);
        }
    }

    public void RefreshStatsDisplay()
    {
        RefreshStatsDisplay(actor);
    }

    /// <summary>
    /// A call made while a refresh is pending is dropped, not queued, so its actor argument is
    /// ignored.
    /// </summary>
    public void RefreshStatsDisplay(plyGame.Actor actor)
    {
        if (coRefreshStatsDisplay == null)
        {
            coRefreshStatsDisplay = StartCoroutine(CoRefreshStatsDisplay(actor));
        }           
    }

    private void OnDisable()
    {
        // A disabled object's coroutines stop, so the refresh it guarded has ended.
        coRefreshStatsDisplay = null;
    }

    private IEnumerator CoRefreshStatsDisplay(plyGame.Actor actor)
    {
        // Waits frame by frame until the actor has a class; the coroutine field stays set
        // meanwhile, blocking new requests.
        yield return new WaitUntil(() => actor.actorClass != null);
        RefreshStats(actor, 0);
        coRefreshStatsDisplay = null;
    }

    private void RefreshStats(plyGame.Actor actor, int addedLevel)
    {
        int rank = actor.actorClass.currLevel;
        LoadStats(actor, actor.actorClass.currLevel);
        if (rankText)
        {
            rankText.text = string.Format("Rank {0}", rank);
        }
        if (!isProjectingStats)
        {
            if (healthBar)
            {
                healthBar.UpdateStatus(Mathf.Clamp(health, minHealthPercent, 1), 1);
            }
            if (attackBar)
            {
                attackBar.UpdateStatus(Mathf.Clamp(attack, minAttackPercent, 1), 1);
            }
            if (skillBar)
            {
                skillBar.UpdateStatus(Mathf.Clamp(skill, minSkillPercent, 1), 1);
            }
        }
        else
        {
            // Show current and projected stats.
            if (healthBar)
            {
                healthBar.UpdateStatus(currentStatsID, Mathf.Clamp(health, minHealthPercent, 1), 1);
            }
            if (attackBar)
            {
                attackBar.UpdateStatus(currentStatsID, Mathf.Clamp(attack, minAttackPercent, 1), 1);
            }
            if (skillBar)
            {
                skillBar.UpdateStatus(currentStatsID, Mathf.Clamp(skill, minSkillPercent, 1), 1);
            }
            // Loads stats for one level higher; LoadStats restores the real level afterwards, and
            // the shared fields now hold the projected values. For example, at level 4 this layer
            // shows level 5.
            LoadStats(actor, actor.actorClass.currLevel + 1);
            if (healthBar)
            {
                healthBar.UpdateStatus(projectedStatsID, Mathf.Clamp(health, minHealthPercent, 1), 1);
            }
            if (attackBar)
            {
                attackBar.UpdateStatus(projectedStatsID, Mathf.Clamp(attack, minAttackPercent, 1), 1);
            }
            if (skillBar)
            {
                skillBar.UpdateStatus(projectedStatsID, Mathf.Clamp(skill, minSkillPercent, 1), 1);
            }
        }
    }

    private void LoadStats(plyGame.Actor actor, int level)
    {
        int realLevel = actor.actorClass.currLevel;
        // The requested level is written in for the attribute reads below, and the saved real
        // level is written back at the end.
        actor.actorClass.currLevel = level;

        plyGame.ActorAttribute hpAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.health);
        health = hpAttribute == null ? 0 : hpAttribute.Value;
        plyGame.ActorAttribute atkAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack1);
        // Attack is the mean of three attack attributes, used only when the first one exists.
        attack = atkAttribute == null ? 0 : DPSf(actor);
        plyGame.ActorAttribute sklAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.skillDamage);
        skill = sklAttribute == null ? 0 : sklAttribute.Value;

        PrintStats(actor, health, attack, skill);

        // Each stat becomes a fraction of its maximum floored to one decimal: 7900 attack over
        // 8000 is 0.9875, which becomes 0.9.
        health = RoundDecimal(health / maxHealth, 1);
        attack = RoundDecimal(attack / maxAttack, 1);
        skill = RoundDecimal(skill / maxSkill, 1);
        actor.actorClass.currLevel = realLevel;
    }

    #region Utility Methods

    private int DPS(plyGame.Actor actor)
    {
        // Rounds the average up to a whole number, so 302 / 3 = 100.67 becomes 101.
        return Mathf.CeilToInt(DPSf(actor));
    }

    private float DPSf(plyGame.Actor actor)
    {
        // The three attack attributes are summed and divided by 3; for example, 300, 360 and 420
        // give 360.
        float dps = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack1).Value;
        dps += actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack2).Value;
        dps += actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack3).Value;
        return dps / 3.0f;
    }

    private float RoundDecimal(float value, int decimalPlaces)
    {
        /* Manually rounding off decimal places due to Unity's .ToString("F1") & Mathf.Round() methods being 
        inaccurate and unable to scale decimal places. */
        float tens = Mathf.Pow(10, decimalPlaces);
        // This floors rather than rounds, so 0.19 at one place becomes 0.1, and negative values
        // move down, so -0.11 becomes -0.2.
        value = Mathf.Floor(value * tens) / tens;
        return value;
    }

    private void PrintStats(plyGame.Actor actor, float hp, float atk, float skl)
    {
        plyGame.ActorClass actorClass = actor.actorClass;
        Debug.LogFormat("{0} [HP : {1}] [ATK : {2}] [SKL : {3}]", actor.name, hp, atk, skl);
    }
    #endregion
}
