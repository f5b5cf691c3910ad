using UnityEngine;
using DarkTonic.CoreGameKit;

public class WeaponCollision : MonoBehaviour {
    /// <summary>
    /// On a 2D collision with an object tagged Enemy, destroys it and raises the Coins world
    /// variable by one, e.g. 4 becomes 5.
    /// </summary>
    void OnCollisionEnter2D (Collision2D col) {
        print("Damage Enemy");
        if ( col.gameObject.tag == "Enemy") {
            Destroy(col.gameObject);
            int coins = WorldVariableTracker.GetWorldVariable("Coins").CurrentIntValue;
			coins++;
			WorldVariableTracker.GetWorldVariable("Coins").SetFloatValueIfAllowed(coins);
        }
    }
}
