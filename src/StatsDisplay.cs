/*
 * Shared base for stat bar displays. Subclasses call LoadStats on an actor, which reads health,
 * averaged attack and skill, optionally logs the raw values, and stores each as a fraction of its
 * maximum floored to one decimal. The Health, Attack and Skill properties expose those fractions,
 * and subclasses clamp them to the minimum percents when drawing. A missing health, first-attack
 * or skill attribute counts as 0.
 */
using plyGame;
using UnityEngine;

public abstract class StatsDisplay : MonoBehaviour
{
    [SerializeField] protected UltimateStatusBar healthBar = null;
    [SerializeField] protected UltimateStatusBar attackBar = null;
    [SerializeField] protected UltimateStatusBar skillBar = null;
    /// <summary>
    /// These divisors turn raw values into bar fractions; a raw value above its maximum yields a
    /// fraction above 1.
    /// </summary>
    [SerializeField] protected int maxHealth = 50000;
    [SerializeField] protected int maxAttack = 8000;
    [SerializeField] protected int maxSkill = 1000;
    /// <summary>
    /// Subclasses use these as the lower clamp for each bar fraction, with 1 as the upper clamp.
    /// </summary>
    [Range(0, 1)] [SerializeField] protected float minHealthPercent = 0.1f;
    [Range(0, 1)] [SerializeField] protected float minAttackPercent = 0.1f;
    [Range(0, 1)] [SerializeField] protected float minSkillPercent = 0.1f;

    [SerializeField] private bool debugLogs = false;

    /// <summary>
    /// Only LoadStats sets these, so they keep the values of the last actor loaded.
    /// </summary>
    private float health = 0;
    private float attack = 0;
    private float skill = 0;

    #region Utility Methods

    protected int DPS(Actor actor)
    {
        // Rounds the average up, so an average of 100.2 gives 101.
        return Mathf.CeilToInt(DPSf(actor));
    }

    protected float DPSf(Actor actor)
    {
        float dps = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack1).Value;
        dps += actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack2).Value;
        dps += actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack3).Value;
        // The three attack attributes are averaged; for example, 300, 360 and 420 give 360.
        return dps / 3f;
    }

    protected void PrintStats(string label, float hp, float atk, float skl)
    {
        Debug.LogFormat("{0} [HP : {1}] [ATK : {2}] [SKL : {3}]", label, hp, atk, skl);
    }

    public float Health { get { return health; } }
    public float Attack { get { return attack; } }
    public float Skill { get { return skill; } }

    protected float GetHealth(Actor actor)
    {
        ActorAttribute hpAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.health);
        return hpAttribute == null ? 0 : hpAttribute.Value;
    }

    protected float GetAttack(Actor actor)
    {
        ActorAttribute atkAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.attack1);
        // Only the first attack attribute is checked for existence; DPSf reads all three.
        return atkAttribute == null ? 0 : DPSf(actor);
    }

    protected float GetSkill(Actor actor)
    {
        ActorAttribute sklAttribute = actor.actorClass.GetAttribute(GalviRoPlyGameKeys.skillDamage);
        return sklAttribute == null ? 0 : sklAttribute.Value;
    }

    protected void LoadStats(plyGame.Actor actor)
    {
        health = GetHealth(actor);
        attack = GetAttack(actor);
        skill = GetSkill(actor);

        if (debugLogs)
        {
            PrintStats(actor.name, health, attack, skill);
        }

        // For example, 12000 health over 50000 is 0.24, which is floored to 0.2.
        health = RoundDecimal(health / maxHealth, 1);
        attack = RoundDecimal(attack / maxAttack, 1);
        skill = RoundDecimal(skill / maxSkill, 1);
    }

    protected float RoundDecimal(float value, int decimalPlaces)
    {
        /* Manually rounding off decimal places due to Unity's .ToString("F1") & Mathf.Round() methods being 
        inaccurate and unable to scale decimal places. */
        float tens = Mathf.Pow(10, decimalPlaces);
        // This floors rather than rounds, so 0.19 becomes 0.1 at one decimal place.
        value = Mathf.Floor(value * tens) / tens;
        return value;
    }
    #endregion

    public void ResetStatsDisplay()
    {
        if (healthBar)
        {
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
}
