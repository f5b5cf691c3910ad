/*
 * Turns the object to face forward or back by setting its rotation to identity or to 180 degrees
 * about Y. isReversed swaps which of the two counts as forward.
 */
using UnityEngine;

public class LookDirection1D : MonoBehaviour
{
    [SerializeField]
    private bool isReversed;
    private Quaternion backRotation;

    // Use this for initialization
    void Start ()
    {
        backRotation = Quaternion.Euler(0, 180f, 0);
	}

    public void SetLookDirection1D(bool lookForward)
    {
        if (lookForward)
 
            transform.rotation = isReversed? backRotation : Quaternion.identity;

        else
            transform.rotation = isReversed? Quaternion.identity: backRotation;
    }
}
