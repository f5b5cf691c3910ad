/*
 * Asset holding one enemy type's stats, animator, skin color, prefab and drop bag, with a way to
 * overwrite them from another config.
 */
using UnityEngine;
using Spine.Unity;

public class EnemyConfig : ScriptableObject{
    public int vit; //health
    public float speed;
    public int damage;
    public int coinsEarned;
    public SkeletonAnimator _skeletonAnimator;
    public string skinColor;
    public Transform enemyPrefab;
    public EnemyDropBag dropBag;

    /// <summary>
    /// Numbers and skin color are always copied; the animator, prefab and drop bag are copied only
    /// when set on the source, so unset source fields keep this config's own values.
    /// </summary>
    public void CopyValues(EnemyConfig copyFrom)
    {
        vit = copyFrom.vit;
        speed = copyFrom.speed;
        damage = copyFrom.damage;
        coinsEarned = copyFrom.coinsEarned;
        if(copyFrom._skeletonAnimator)
        {
            this._skeletonAnimator = copyFrom._skeletonAnimator;   
        }
        
        this.skinColor = copyFrom.skinColor;
        if(copyFrom.enemyPrefab)
        {
            this.enemyPrefab = copyFrom.enemyPrefab;
        }
        if(copyFrom.dropBag)
        {
            this.dropBag = copyFrom.dropBag;
        }
    }
}
