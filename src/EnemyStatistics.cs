/*
 * Asset holding enemy vit, speed, damage and coin values only.
 */
using UnityEngine;
public class EnemyStatistics : ScriptableObject {

	public int vit;
	public float speed;
    public int damage;
    public int coins;
}
