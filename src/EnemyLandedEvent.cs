/*
 * Tracks whether an enemy has landed. LandBegin only raises OnLandBegin, while Landed raises
 * OnLand and then sets the flag. Reset clears the flag; Unity also calls a method with this name
 * in the editor when the component is added or reset.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnemyLandedEvent : MonoBehaviour
{
    public bool isLanded;
    [SerializeField]
    private UnityEvent OnLand;
    [SerializeField]
    [Space]
    private UnityEvent OnLandBegin;

    public bool IsLanded
    {
        get
        {
            return isLanded;
        }

        set
        {
            isLanded = value;
        }
    }

    public void LandBegin()
    {
        if (OnLandBegin != null)
            OnLandBegin.Invoke();
    }

    public void Landed()
    {
        if (OnLand != null)
            OnLand.Invoke();

        isLanded = true;
    }

    public void Reset()
    {
        isLanded = false;
    }
}
