/*
 * Asset holding a float vit and an integer speed, with no logic.
 */
using UnityEngine;
public class EnemyLevel : ScriptableObject {
    
	public float vit;
	public int speed;
}
