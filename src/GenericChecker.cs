using UnityEngine;

/// <summary>
/// A flag on an object that other scripts set and check.
/// </summary>
public class GenericChecker : MonoBehaviour {
    [SerializeField] private bool isChecked;

    public bool IsChecked {
        get {
            return isChecked;
        }
        set {
            isChecked = value;
        }
    }
}
