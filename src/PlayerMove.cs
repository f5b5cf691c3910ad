using UnityEngine;

/// <summary>
/// The hero's movement switch, turned on and off by GameManager.
/// </summary>
public class PlayerMove : MonoBehaviour {
    [SerializeField] private bool canMove = true;

    public bool CanMove {
        get {
            return canMove;
        }
        set {
            canMove = value;
        }
    }
}
