/*
 * Runs a chained attack combo driven by animation events. QueueAttack marks an attack as wanted
 * and starts it if allowed. Each started attack sets the animator trigger and blocks further
 * starts until the animation's AttackEnd event. A queued attack then chains while fewer than
 * maxAttacks have run; otherwise a cooldown coroutine resets the chain and re-enables attacking
 * after disableDuration. Each event passes the current attack number to listeners and to the
 * optional effects handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PlayerAttack : MonoBehaviour
{
    [SerializeField] Animator animator;

    [SerializeField] AttackEvent onAttackStart;
    [SerializeField] AttackEvent onAttackContact;
    [SerializeField] AttackEvent onAttackHitStart;
    [SerializeField] AttackEvent onAttackHitEnd;
    [SerializeField] AttackEvent onAttackEnd;
    [SerializeField] UnityEvent onAttackReset;

    [SerializeField] bool canAttack;
    [SerializeField] bool canQueueAttack = true;
    bool hasAttackQueued = false;

    [SerializeField] AttackEffectsHandler attackEffects;

    [SerializeField] int maxAttacks;
    /// <summary>
    /// Counts the attacks in the current chain, with 1 for the first; InterruptAttack resets it to
    /// 0.
    /// </summary>
    int attackCount;

    [SerializeField, Range(0f, 3f)] float disableDuration;
    Coroutine disableAttack;

    //For Animation Events
    [System.Serializable]
    public class AttackEvent : UnityEvent<int>
    {
    }

    private void Start()
    {
    }

    public bool CanAttack { get { return canAttack; } set { canAttack = value; } }
    public bool HasAttackQueued { get { return hasAttackQueued; } set { hasAttackQueued = value; } }
    public bool CanQueueAttack { get { return canQueueAttack; } set { canQueueAttack = value; } }

    public void QueueAttack()
    {
        if (!canQueueAttack) return;

        hasAttackQueued = true;
        // If an attack is already playing, this does nothing now, and ResetAttack picks up the
        // flag when that attack ends.
        Attack();
    }

    void Attack()
    {
        if (!canAttack || !hasAttackQueued) return;

        attackCount++;
        hasAttackQueued = false;
        canAttack = false;
        animator.SetTrigger("attack");
    }

    private void ResetAttack()
    {
        canAttack = true;

        // With maxAttacks 3, the first and second attacks chain into the next when one is queued;
        // after the third, 3 < 3 fails and the cooldown starts even if an attack is queued.
        if (hasAttackQueued && attackCount < maxAttacks)
            Attack();
        else
            disableAttack = StartCoroutine(DisableAttack(disableDuration));
    }

    //animaton event functions
    //they need to be exposed for func events to be able to reference it
    public void AttackStart()
    {
        onAttackStart.Invoke(attackCount);

        if (attackEffects)
            attackEffects.AttackStart(attackCount);
    }

    public void AttackContact()
    {
        onAttackContact.Invoke(attackCount);
    }

    public void AttackHitStart()
    {
        onAttackHitStart.Invoke(attackCount);

        if (attackEffects)
            attackEffects.AttackHitStart(attackCount);
    }

    public void AttackHitEnd()
    {
        onAttackHitEnd.Invoke(attackCount);

        if (attackEffects)
            attackEffects.AttackHitEnd(attackCount);
    }

    public void AttackEnd()
    {
        onAttackEnd.Invoke(attackCount);

        if (attackEffects)
            attackEffects.AttackEnd(attackCount);

        ResetAttack();
    }


    //determines player's attack rhythm
    IEnumerator DisableAttack(float duration)
    {
        // Clears the chain and blocks attacks for the wait; disableAttack still holds the previous
        // handle here, because the assignment happens after the coroutine reaches its first yield.
        InterruptAttack();

        yield return new WaitForSeconds(duration);

        canAttack = true;
        //trigger HUD event
        onAttackReset.Invoke();
        disableAttack = null;
    }

    public void InterruptAttack()
    {
        hasAttackQueued = false;
        canAttack = false;
        attackCount = 0;
        if (disableAttack != null)
            StopCoroutine(disableAttack);
    }

    
}
