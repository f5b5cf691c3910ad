/*
 * Tracks whether an attack is in progress: BeginAttack sets the flag and fires the serialized
 * event, and EndAttack or the property setter clears it.
 */
using UnityEngine;
using UnityEngine.Events;

public class AttackTrigger : MonoBehaviour {
    [SerializeField] private bool _isAttacking;
    [SerializeField] private Animator myAnimator;
    [SerializeField] private string animTrigger = "Attack";
    [SerializeField] private bool isAnimTriggered = true;
    [SerializeField] private UnityEvent OnBeginAttack;

    public bool isAttacking {
        get { return _isAttacking; }
        set { _isAttacking = value; }
    }

    public void BeginAttack() {
        _isAttacking = true;
        if (OnBeginAttack != null) {
            OnBeginAttack.Invoke();
        }
        // With isAnimTriggered false, the flag and event still happen but no Animator trigger is
        // set.
        if (!isAnimTriggered) {
            return;
        }

        myAnimator.SetTrigger(animTrigger);
    }

    public void EndAttack() {
        _isAttacking = false;
    }
}
