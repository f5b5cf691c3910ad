/*
 * Keeps a spawned EnergyBar in step with a Killable. DamageHealth shows the hit points left after
 * the given damage as a fraction of maximum, and ResetHealth fills the bar. The bar is fetched
 * from the spawner's instance on first use. A missing spawner or bar shows up as a caught
 * NullReferenceException and is logged as a warning.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    [SerializeField]
    private Killable killable;
    [SerializeField]
    private EnergyBarToolkit.EnergyBarSpawnerUGUI healthBarSpawner;
    private EnergyBar healthBar;
    private int health;

    public void Die(Animator animator)
    {
        animator.SetBool("die", true);
    }

    public void DamageHealth(int pointsDamage)
    {
        try
        {
            if (!healthBar)
                healthBar = healthBarSpawner.instance.GetComponent<EnergyBar>();
            // Example: 40 current hit points and 15 damage against a maximum of 100 leaves 25, so
            // the bar is set to 0.25.
            health = killable.currentHitPoints - pointsDamage;
            healthBar.SetValueF((float)health / killable.maxHitPoints.Value);
        }
        catch (System.NullReferenceException)
        {
            Debug.LogWarningFormat("{0} has no health bar attached. This object requires an EnergyBarSpawnerUGUI component to create a healthbar.", name);
        }
    }

    public void ResetHealth()
    {
        try
        {
            if (!healthBar)
                healthBar = healthBarSpawner.instance.GetComponent<EnergyBar>();
            healthBar.SetValueF(1f);
        }
        catch (System.NullReferenceException)
        {
            Debug.LogWarningFormat("{0} has no health bar attached. This object requires an EnergyBarSpawnerUGUI component to create a healthbar.", name);
        }
    }
}
