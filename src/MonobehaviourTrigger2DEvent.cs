/*
 * Relays 2D trigger enter and exit callbacks to separate UnityEvents that receive the Collider2D.
 * Any collider whose tag is not targetTag is ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class MonobehaviourTrigger2DEvent : MonoBehaviour {

    [System.Serializable]
    public class ColliderTriggerEvent2D : UnityEvent<Collider2D>
    {
    }

    [SerializeField]
    string targetTag;

    [SerializeField]
    ColliderTriggerEvent2D onTriggerEnter2D;
    [SerializeField]
    ColliderTriggerEvent2D onTriggerExit2D;


    private void OnTriggerEnter2D(Collider2D other)
    {
        // CompareTag on the collider checks the tag of its GameObject.
        if (!other.CompareTag(targetTag))
        {
            return;
        }

        onTriggerEnter2D.Invoke(other);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (!other.CompareTag(targetTag))
        {
            return;
        }

        onTriggerExit2D.Invoke(other);
    }



}
