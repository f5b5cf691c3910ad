/*
 * Runs a timed attack sequence by chaining Unity Invoke calls: start, hitbox on, hitbox off, end,
 * then reset. Each step raises its serialized UnityEvent and schedules the next step after its own
 * delay. The canAttack flag blocks new attacks until the reset step or ResetCombo sets it again. A
 * request made during the sequence is kept in hasAttackQueued and replayed on reset. The Manual
 * methods cancel a pending step and run it at once, and the chain carries on from that point.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnemyAttack : MonoBehaviour
{
	[SerializeField]
	private UnityEvent onAttackStart;
	[SerializeField]
	private UnityEvent onAttackHitStart;
	[SerializeField]
	private UnityEvent onAttackHitEnd;
	[SerializeField]
	private UnityEvent onAttackEnd;

    private bool canAttack;
    private bool hasAttackQueued;
	[SerializeField,
	 Range(0f,1f), 
	 Tooltip("Attack hitbox activation delay after activating attack.")]
	private float attackHitDelay;
	[SerializeField,
	 Range(0f, 1f),
	 Tooltip("Attack hitbox linger duration.")]
	private float attackHitDuration;
	[SerializeField,
	 Range(0f, 1f),
	 Tooltip("Delay between deactivating the attack hitbox and finishing the attack sequence.")]
	private float attackEndDelay;
	[SerializeField, 
	 Range(0f, 1f),
	 Tooltip("Delay until the character is allowed to attack again.")]
	private float attackResetDelay;
	private int attack;
    private int maxAttack = 3;
	[SerializeField,
	 Range(0f, 1f),
	 Tooltip("Delay until the character is allowed to attack again.")]
	private float comboResetDelay;

	// Use this for initialization
	void Start ()
	{
		// Running the hit-end step at startup raises onAttackHitEnd and schedules AttackEnd and
		// then ResetAttack. So canAttack only becomes true after attackEndDelay plus
		// attackResetDelay, and Attack returns early until then.
		AttackHitEnd();
	}

	#region MAIN
	public bool CanAttack
	{
		get
		{
			return canAttack;
		}
		set
		{
			canAttack = value;
		}
	}

	public void QueueAttack()
	{
        hasAttackQueued = true;
        Attack();
    }

	public void Attack()
	{
        if (!canAttack)
            return;
        
        //attack normally

        hasAttackQueued = false;

        canAttack = false;
		AttackStart();
		
	}
	private void AttackStart()
	{
		onAttackStart.Invoke();
		Invoke("AttackHitStart", attackHitDelay);
	}
	public void ManualAttackHitStart()
	{
		CancelInvoke("AttackHitStart");
		AttackHitStart();
	}
	private void AttackHitStart()
	{
		onAttackHitStart.Invoke();
		Invoke("AttackHitEnd",attackHitDuration);
	}

	public void ManualAttackHitEnd()
	{
		CancelInvoke("AttackHitEnd");
		AttackHitEnd();
	}
	private void AttackHitEnd()
	{
		onAttackHitEnd.Invoke();
		Invoke("AttackEnd", attackEndDelay);
	}

    public void ManualAttackEnd()
    {
        CancelInvoke("AttackEnd");
        AttackEnd();
    }
    private void AttackEnd()
	{
		onAttackEnd.Invoke();
		Invoke("ResetAttack", attackResetDelay);
	}

	private void ResetAttack()
	{
		canAttack = true;
        if (hasAttackQueued)
        {
            Attack();
        }
            
	}

	public void ResetCombo()
	{
		canAttack = true;
        attack = 0;
	}
    #endregion
}
