/*
 * Empty component with no fields or methods.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour {
}
