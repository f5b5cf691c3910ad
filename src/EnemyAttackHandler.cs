/*
 * Chooses between a normal and a special attack each time TriggerAttack runs. It reads the
 * Killable's current hit points and turns them into a fraction of maximum. It then takes the
 * chance from the first threshold entry whose health floor that fraction meets, and rolls against
 * it. The result is stored in isSpecialEnabled, which decides which UnityEvent fires.
 */
using System.Collections.Generic;
using DarkTonic.CoreGameKit;
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class SpecialAttackThreshold
{
    [Range(0f, 1f)]
    public float healthThreshold;
    [Range(0f, 1f)]
    public float chanceThreshold;
}

public class EnemyAttackHandler : MonoBehaviour
{
    [SerializeField]
    private bool isSpecialEnabled;
    [SerializeField]
    [Space]
    private float myHealth;
    [SerializeField]
    private float specialChance;

    [SerializeField]
    [Header("Attack Events")]
    private UnityEvent OnNormalAttackTriggered;
    [SerializeField]
    private UnityEvent OnSpecialAttackTriggered;

    [SerializeField]
    [Space]
    private Killable myKillable;

    [SerializeField]
    [Space]
    private List<SpecialAttackThreshold> specialAttackThreshold = new List<SpecialAttackThreshold>();

    public void UpdateHealth()
    {
        int health = myKillable.CurrentHitPoints;
        myHealth = ParseHealthToPercent(health);
    }

    public void TriggerAttack()
    {
        UpdateHealth();
        EvaluateSpecialAttackAbility();

        if (isSpecialEnabled)
        {
            if (OnSpecialAttackTriggered != null)
                OnSpecialAttackTriggered.Invoke();
        }
        else
        {
            if (OnNormalAttackTriggered != null)
                OnNormalAttackTriggered.Invoke();
        }
    }

    void EvaluateSpecialAttackAbility ()
    {
        // Entries are checked in list order and the first match wins, so they should run from the
        // highest healthThreshold down. Example: health 0.6 against entries 0.8 then 0.5 picks the
        // 0.5 entry. With no match, the previous specialChance stays.
        for (int i = 0; i < specialAttackThreshold.Count; i++)
        {
            if (myHealth >= specialAttackThreshold[i].healthThreshold)
            {
                specialChance = specialAttackThreshold[i].chanceThreshold;
                break;
            }
        }

        // The integer overload excludes its maximum, so the roll is 0 to 100 inclusive.
        int randomChance = UnityEngine.Random.Range(0, 101);
        int specialChanceInt = specialChance.FloatPercentageToInt();

        isSpecialEnabled = specialChanceInt >= randomChance ? true : false;
    }

    private float ParseHealthToPercent (int health)
    {
        return (float)health / myKillable.maxHitPoints.Value;
    }
}
