using UnityEngine;

/// <summary>
/// Shows the effects of each hit of a combo: the swing effect from its start to its end, and the
/// hit effect while the hit lands. Hits are numbered from 1.
/// </summary>
public class AttackEffectsHandler : MonoBehaviour {
    [SerializeField] private GameObject[] swingEffects;
    [SerializeField] private GameObject[] hitEffects;

    public void AttackStart(int attack) {
        ShowEffect(swingEffects, attack, true);
    }

    public void AttackHitStart(int attack) {
        ShowEffect(hitEffects, attack, true);
    }

    public void AttackHitEnd(int attack) {
        ShowEffect(hitEffects, attack, false);
    }

    public void AttackEnd(int attack) {
        ShowEffect(swingEffects, attack, false);
    }

    private void ShowEffect(GameObject[] effects, int attack, bool show) {
        if (attack >= 1 && attack <= effects.Length && effects[attack - 1]) {
            effects[attack - 1].SetActive(show);
        }
    }
}
