/*
 * Marks a completion by adding 100 to the Score world variable and setting MysteryBox to 1.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

public class CompleteDemo : MonoBehaviour {
	public void Complete(){
		WorldVariableTracker.GetWorldVariable ("Score").CurrentIntValue += 100;
		WorldVariableTracker.GetWorldVariable ("MysteryBox").CurrentIntValue = 1;
	}
}
