/*
 * Turns an object to face left or right by setting only its Y rotation.
 */
using UnityEngine;

public class DirectionHandler1D : MonoBehaviour {
    private Vector3 currentRotation;
    
    public void SetLookDirection(Vector2 direction){
        currentRotation = transform.rotation.eulerAngles;
        // Negative x gives 180 degrees; zero or positive x gives 0, while the X and Z angles are
        // kept.
        currentRotation.y = (direction.x < 0f) ? 180f : 0;
        transform.rotation = Quaternion.Euler(currentRotation);
    }
}
