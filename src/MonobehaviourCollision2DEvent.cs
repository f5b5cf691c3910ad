/*
 * Forwards 2D collision-enter callbacks to a serializable UnityEvent, but only when the other
 * object carries targetTag.
 */
using UnityEngine;
using UnityEngine.Events;

public class MonobehaviourCollision2DEvent : MonoBehaviour {

    /// <summary>
    /// This concrete subclass lets Unity serialize the generic event, so Inspector listeners can
    /// receive the Collision2D.
    /// </summary>
    [System.Serializable]
    public class CollisionEvent2D : UnityEvent<Collision2D>
    {
    }

    [SerializeField]
    string targetTag;
    [SerializeField]
    public CollisionEvent2D onCollisionEnter2D;

    public void OnCollisionEnter2D(Collision2D other)
    {
        if(!other.gameObject.CompareTag(targetTag))
        {
            return;
        }
        onCollisionEnter2D.Invoke(other);
    }
}
