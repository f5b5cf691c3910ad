/*
 * Forwards StartAttack to Attack on the linked EnemyAttack component.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnemyAttackHelper : MonoBehaviour
{
	[SerializeField]
	private EnemyAttack myCharAttack;

	public void StartAttack ()
	{
		myCharAttack.Attack();
	}
}
