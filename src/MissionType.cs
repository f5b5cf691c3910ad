using UnityEngine;

[CreateAssetMenu(fileName = "MissionType", menuName = "Data/MissionType", order = 2)]
public class MissionType : ScriptableObject{
    [SerializeField]
    private Sprite icon;
    [SerializeField]
    private String1 objective; // (Description) e.g. Kill Enemy with shield, Kill enemy counter, Kill skeletons, get to wave X, Get 5 combo

    public Sprite Icon { get => icon; private set => icon = value; }
    public String1 Objective { get => objective; private set => objective = value; }
}
