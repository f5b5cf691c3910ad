/*
 * Asset pairing a drop prefab with an integer weight, both readable and writable through
 * properties.
 */
using UnityEngine;

public class EnemyDrop : ScriptableObject {
    [SerializeField]
    private int dropWeight;
    [SerializeField]
    private Transform dropPrefab;

    public int DropWeight
    {
        get
        {
            return dropWeight;
        }

        set
        {
            dropWeight = value;
        }
    }

    public Transform DropPrefab
    {
        get
        {
            return dropPrefab;
        }

        set
        {
            dropPrefab = value;
        }
    }

    /// <summary>
    /// Returns the same value as the DropWeight getter.
    /// </summary>
    public int GetDropWeight(){
        return dropWeight;
    }
}
