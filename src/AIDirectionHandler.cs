/*
 * Each frame turns every linked looker toward the current target along x and, when testWalking is
 * set, drives the animator's isWalking flag from the distance to the path target. Start copies the
 * pathfinder's target and derives the walking threshold from its stop distance. The Target
 * property lets behaviour tasks change who is faced without touching the path.
 */
using Pathfinding;
using UnityEngine;

public class AIDirectionHandler : MonoBehaviour
{
    [SerializeField] float movementLimit;
    [SerializeField] bool testWalking;
    [SerializeField] bool lookingAtTarget;

    [SerializeField] AIPath aiPath;
    [SerializeField] Animator animator;
    [SerializeField] LookDirection1D[] directionLookers;
    Transform target;

    // Start is called before the first frame update
    void Start()
    {
        if (aiPath)
        {
            // The threshold sits 10% beyond the pathfinder's stop distance, so a stop distance of
            // 2 gives 2.2, and isWalking is true only beyond that.
            movementLimit = aiPath.endReachedDistance * 1.1f;
            target = aiPath.target.transform;
        }
    }


    // Update is called once per frame
    void Update()
    {
        LookToTarget();
        Walk();
    }

    public Transform Target
    {
        get { return target; }
        set { target = value; }
    }

    // true if can move to target - target has moved away
    // false if reached current destination
    bool ShouldMove()
    {
        // Uses Vector2, so z is ignored, and it measures against the pathfinder's target rather
        // than Target.
        return Vector2.Distance(aiPath.target.position, transform.position) > movementLimit;
    }
    

    void Walk()
    {
        if (!testWalking) return;
        animator.SetBool("isWalking", ShouldMove());
    }

    void LookToTarget()
    {
        if (Target == null) return;

        Vector3 targetposition = target.position;
        // A target to the left of this object gives false; a target level with it or to its right
        // gives true.
        if (targetposition.x < transform.position.x)
        {
            SetAllLookers(false);
        } else {
            SetAllLookers(true);
        }
    }

    public void SetAllLookers(bool faceForward)
    {
        foreach(LookDirection1D looker in directionLookers)
        {
            looker.SetLookDirection1D(faceForward);
        }
    }

 }
