/*
 * Singleton that ties the two playable characters' stat data to their pooled attack objects.
 * LinkStatsData picks which serialized actor is the player and which is the ally from the game
 * manager's flag. LoadAttackStats seeds the pooled attacks of both characters from their classes,
 * and IncrementAttackStats later pushes upgrades to only the active character's attacks.
 */
using System;
using DarkTonic.CoreGameKit;
using StatsLoading;
using UnityEngine;

public class StatsManager : MonoSingleton<StatsManager>
{
    public bool IsPlayingAsTristan { get => GameManager.Instance.IsPlayingAsTristan; private set { } }
    public plyGame.Actor PlayerData { get => playerData; private set => playerData = value; }
    public plyGame.Actor AllyData { get => allyData; private set => allyData = value; }
    private plyGame.Actor playerData, allyData;
    [SerializeField] private plyGame.Actor tristanData, maliaData;
    private plyGame.Actor tristan, malia;
    /// <summary>
    /// Inspector-editable attack prefabs for each character; each Transform's name is the key used
    /// to find its PoolBoss pool.
    /// </summary>
    [Serializable]
    private class AttackList
    {
        public Transform[] TristanAttacks { get => tristanAttacks; set => tristanAttacks = value; }
        public Transform[] MaliaAttacks { get => maliaAttacks; set => maliaAttacks = value; }

        [SerializeField] private Transform[] tristanAttacks, maliaAttacks;
    }
    [SerializeField] private AttackList attackList;

    /// <summary>
    /// The player gets the active character's actor and the ally gets the other one. Level and
    /// health, cast to int, are logged for both, and the method always returns true.
    /// </summary>
    public bool LinkStatsData()
    {
        PlayerData = IsPlayingAsTristan ? tristanData : maliaData;
        AllyData = IsPlayingAsTristan ? maliaData : tristanData;
        Debug.LogFormat("{0} [lvl: {1}] [hp: {2}]", PlayerData.name, PlayerData.actorClass.currLevel, (int)PlayerData.actorClass.GetAttribute(GalviRoPlyGameKeys.health).Value);
        Debug.LogFormat("{0} [lvl: {1}] [hp: {2}]", AllyData.name, AllyData.actorClass.currLevel, (int)AllyData.actorClass.GetAttribute(GalviRoPlyGameKeys.health).Value);
        return true;
    }

    /// <summary>
    /// Initializes both characters' attacks whoever is playing, with isInit true so clones call
    /// LoadStats.
    /// </summary>
    public void LoadAttackStats()
    {
        LoadAttackStatsFromList(attackList.TristanAttacks, tristanData.actorClass, true);
        LoadAttackStatsFromList(attackList.MaliaAttacks, maliaData.actorClass, true);
    }
    /// <summary>
    /// Broadcasts the skill damage modifier, truncated to int, as inc_dmg before the active
    /// character's pooled attacks call IncrementStats.
    /// </summary>
    public void IncrementAttackStats()
    {
        Transform[] attacks = !IsPlayingAsTristan ? attackList.MaliaAttacks : attackList.TristanAttacks;
        plyGame.ActorClass stats = !IsPlayingAsTristan ? maliaData.actorClass : tristanData.actorClass;
        com.ootii.Messages.MessageDispatcher.SendMessageData("inc_dmg", (int)stats.GetAttribute("mod_dmg_skl").Value);
        LoadAttackStatsFromList(attacks, stats, false);
    }
    /// <summary>
    /// Only clones currently despawned in each named pool are visited; clones already in play are
    /// not updated here.
    /// </summary>
    void LoadAttackStatsFromList(Transform[] attackList, plyGame.ActorClass stats, bool isInit)
    {
        string name;
        foreach (Transform attack in attackList)
        {
            name = attack.name;
            foreach (var item in PoolBoss.PoolItemInfoByName(name).DespawnedClones)
            {
                if (isInit) item.GetComponent<AttackStatsLoader>().LoadStats(stats);
                else item.GetComponent<AttackStatsLoader>().IncrementStats(stats);
            }
        }
    }
}
