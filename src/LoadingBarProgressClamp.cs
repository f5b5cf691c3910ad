/*
 * Passes a progress value to an energy bar, clamped to a configured range; with the defaults, 0.05
 * shows as 0.12.
 */
using UnityEngine;

public class LoadingBarProgressClamp : MonoBehaviour
{
    [SerializeField] private EnergyBar energyBar;
    [Range(0, 1)][SerializeField] private float minValue = 0.12f;
    [Range(0, 1)][SerializeField] private float maxValue = 1;

    public void SetProgress(float progressValue)
    {
        progressValue = Mathf.Clamp(progressValue, minValue, maxValue);
        energyBar.SetValueF(progressValue);
    }
}
