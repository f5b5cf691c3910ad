/*
 * Asset wrapping a single string so other assets can reference it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "String1", menuName = "Data/String1", order = 1)]
public class String1 : ScriptableObject {
    public string value;
}
