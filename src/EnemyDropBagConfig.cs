/*
 * Asset grouping a DropList with a list of EnemyDropBag assets, each returned live or, for the
 * bags, as a shallow copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyDropBagConfig : ScriptableObject{
    [SerializeField]
    private DropList dropList;
    [SerializeField]
    private List<EnemyDropBag> dropBags;

    public List<EnemyDropBag> GetDropBags(){
        return dropBags;
    }

    /// <summary>
    /// The copy holds the same bag references, so edits made to a bag still reach the asset.
    /// </summary>
    public List<EnemyDropBag> CopyDropBags(){
        return new List<EnemyDropBag>(dropBags);
    }

    //Don't use this unless necessary(Add EnemyDrop per EnemyDropBag instead)
    public void AddToDropBag(EnemyDropBag dropBag){
        // Appends to the serialized list, which must not be null.
        dropBags.Add(dropBag);
    }

    public DropList GetDropList(){
        return dropList;
    }
}
