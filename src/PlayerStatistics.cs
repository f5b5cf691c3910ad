/*
 * Asset holding a player's health, attack damage, skill damage and speed.
 */
using UnityEngine;

public class PlayerStatistics : ScriptableObject
{
    public int vit; //health
    public int attackDamage;
    public int skillDamage;
    public float speed;
}
