/*
 * Asset holding a serialized list of drop prefabs, handed out directly, as a shallow copy, or by
 * DropType position.
 */
using System.Collections.Generic;
using UnityEngine;

public class DropList : ScriptableObject{
    [SerializeField]
    private List<Transform> dropList;

    public enum DropType{
        Coins_Large, Coins_Medium, Coins_Small, Medkit, Powerpill, Empty
    }

    /// <summary>
    /// Returns the asset's own list, so changes to it change the asset.
    /// </summary>
    public List<Transform> GetDropList(){
        return dropList;
    }

    /// <summary>
    /// The new list holds the same Transform references, so adding or removing entries leaves the
    /// asset's list untouched.
    /// </summary>
    public List<Transform> CopyDropList(){
        return new List<Transform>(dropList);
    }

    //Quick access to the original list
    public Transform GetDrop(DropType dropType){
        // Each type maps to a fixed index, so the list must hold at least six entries in enum
        // order; a shorter list throws for the later types.
        switch (dropType)
        {
            case DropType.Coins_Large:  return dropList[0];
            case DropType.Coins_Medium:  return dropList[1];
            case DropType.Coins_Small:  return dropList[2];
            case DropType.Medkit:  return dropList[3];
            case DropType.Powerpill:  return dropList[4];
            case DropType.Empty:  return dropList[5];
            default: return null;
        }
    }
}
