/*
 * Damages the player when this enemy collides with an object named Player: it lowers the shared
 * Health world variable and raises onPlayerKill when Health ends at zero or below.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.Events;

public class EnemyHandler : MonoBehaviour {
    public UnityEvent onPlayerKill;
    /// <summary>
    /// Amount taken from Health on each player collision, e.g. Health 100 and vit 30 leave 70.
    /// </summary>
    public float vit;

    void OnCollisionEnter2D(Collision2D col){
        if (col.gameObject.name == "Player") {
            float health = WorldVariableTracker.GetWorldVariable ("Health").CurrentFloatValue;
		    health -= vit;
		    WorldVariableTracker.GetWorldVariable ("Health").SetFloatValueIfAllowed (health);

            print("Damage Player");

            // Re-reads the stored Health rather than the local copy, so the check reflects what
            // the tracker kept.
            if(WorldVariableTracker.GetWorldVariable ("Health").CurrentFloatValue <= 0){
                onPlayerKill.Invoke();
            }
        }
    }
}
