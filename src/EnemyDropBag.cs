/*
 * Asset holding a list of EnemyDrop assets that can be read live, copied shallowly or appended to.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyDropBag : ScriptableObject{
    [SerializeField]
    private List<EnemyDrop> enemyDrops;

    public List<EnemyDrop> GetEnemyDrops(){
        return enemyDrops;
    }

    public List<EnemyDrop> CopyEnemyDrops(){
        return new List<EnemyDrop>(enemyDrops);
    }

    /// <summary>
    /// Throws if the list is null; CreateDropBag makes sure it exists first.
    /// </summary>
    public void AddDrop(EnemyDrop enemyDrop){
        enemyDrops.Add(enemyDrop);
    }

    /// <summary>
    /// Creates an empty list only when none exists, so existing drops stay.
    /// </summary>
    public void CreateDropBag(){
        if(enemyDrops == null){
            enemyDrops = new List<EnemyDrop>();
        }
    }
}
