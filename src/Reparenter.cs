/*
 * Moves this object between two preset parents, resetting its local scale to one and placing it at
 * the local position set for that parent.
 */
using UnityEngine;

public class Reparenter : MonoBehaviour
{
    public Transform parent;
    public Transform unparent;
    public Vector3 parentPos;
    public Vector3 unparentPos;
	// Use this for initialization
	void Start ()
	{
        
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    /// <summary>
    /// Assigning parent keeps the object's world scale, so its local scale would change; the next
    /// line resets it to one.
    /// </summary>
    public void Reparent()
    {
        gameObject.transform.parent = parent;
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.transform.localPosition = parentPos;
    }
    public void Unparent()
    {
        gameObject.transform.parent = unparent;
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.transform.localPosition=unparentPos;
    }
}
