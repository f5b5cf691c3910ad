using UnityEngine;

/// <summary>
/// The hero's skill switch, turned on and off by GameManager.
/// </summary>
public class CharacterSkill : MonoBehaviour {
    [SerializeField] private bool canSkill = true;

    public bool CanSkill {
        get {
            return canSkill;
        }
        set {
            canSkill = value;
        }
    }
}
