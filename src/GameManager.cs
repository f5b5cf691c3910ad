/*
 * Spawns the player and ally characters from pooled prefabs and exposes switches for their
 * movement, attacks, skills and AI, plus per-run counters for kills, Sandrino weakenings and
 * coins. The saved character choice picks the player's prefab, and the ally is the other
 * character. Stats from StatsManager are loaded onto both unless tutorial mode is on. The player
 * and ally fields are set only by SpawnPlayer and SpawnAlly, so the Enable, Reset and AI methods
 * need those to have run first.
 */
using BehaviorDesigner.Runtime;
using DarkTonic.CoreGameKit;
using UnityEngine;

using com.ootii.Messages;
using StatsLoading;
using plyGame;

public class GameManager : MonoSingleton<GameManager> {
    /// <summary>
    /// When set, the Inspector value of isPlayingAsTristan is kept instead of the saved choice.
    /// </summary>
    [SerializeField] private bool forcePlayerChoice;
    [SerializeField] private bool isPlayingAsTristan;
    [SerializeField] private bool isTestingSolo;
    /// <summary>
    /// In tutorial mode spawned characters keep their prefab stats, because no stats are loaded.
    /// </summary>
    [SerializeField] private bool isTutorial;

    private Transform player;
    [SerializeField] private Transform playerTristanPrefab;
    [SerializeField] private Transform playerMaliaPrefab;
    [SerializeField] private Transform playerSpawnPoint;

    private Transform ally;
    [SerializeField] private Transform allyTristanPrefab;
    [SerializeField] private Transform allyMaliaPrefab;
    [SerializeField] private Transform allySpawnPoint;

    private int enemiesKilled;
    private int sandrinoWeakened;

    private int coinsEarned;

    private void Start() {
        if (!forcePlayerChoice) {
            // With no saved choice the default is Tristan.
            isPlayingAsTristan = PlayerPrefs.GetString(LaLunaPlayerPrefKeys.SelectedCharacter, LaLunaPlayerPrefKeys.TristanCharacter) == LaLunaPlayerPrefKeys.TristanCharacter;
        }
    }

    #region accessors
    public bool IsPlayingAsTristan {
        get {
            return isPlayingAsTristan;
        }
        set {
            isPlayingAsTristan = value;
        }
    }

    public bool HasLoadedPlayers {
        get {
            // FindWithTag returns null when no object has the tag; the bool test below then
            // fails as it does for a missing component.
            var tristanChecker = GameObject.FindWithTag("TristanID")?.GetComponent<GenericChecker>();
            var maliaChecker = GameObject.FindWithTag("MaliaID")?.GetComponent<GenericChecker>();

            // Both tagged objects must exist, carry a GenericChecker, and be checked.
            var hasLoaded = tristanChecker && maliaChecker && tristanChecker.IsChecked && maliaChecker.IsChecked;

            Debug.Log("hasloaded: " + hasLoaded);

            return hasLoaded;
        }
    }
    #endregion accessors

    // player
    public void SpawnPlayer() {
        var playerPrefab = (!isPlayingAsTristan) ? playerMaliaPrefab : playerTristanPrefab;

        player = PoolBoss.Spawn(playerPrefab, playerSpawnPoint.position, Quaternion.identity);
        var hasStatsLoader =  player.GetComponent<PlayerStatsLoader>()? true : false;

        if (!isTutorial) {
            player.GetComponent<PlayerStatsLoader>().LoadStats(StatsManager.Instance.PlayerData.actorClass);
        }
    }

    // ally
    public void SpawnAlly() {
        // Solo testing spawns no ally; ResetAllyPosition has the same early return.
        if (isTestingSolo) {
            return;
        }

        var allyPrefab = (!isPlayingAsTristan) ? allyTristanPrefab : allyMaliaPrefab;

        ally = PoolBoss.Spawn(allyPrefab, allySpawnPoint.position, Quaternion.identity);

        // Looks up the object tagged FollowerWaypoint at call time and hands it to the ally as its
        // follow target.
        SetAllyFollowTarget();
        if (!isTutorial) {
            ally.GetComponent<AllyStatsLoader>().LoadStats(StatsManager.Instance.AllyData.actorClass);
        }
    }

    public void SetAllyFollowTarget() {
        ally
            .GetComponent<AllyStatsLoader>()
            .SetFollowTarget(GameObject.FindWithTag("FollowerWaypoint"));
    }

    // access player
    public void EnablePlayerMovement(bool canMove) {
        player.GetComponentInChildren<PlayerMove>().CanMove = canMove;
    }

    public void EnablePlayerAttack(bool canAttack) {
        player.GetComponent<PlayerAttack>().CanAttack = canAttack;
        player.GetComponent<PlayerAttack>().CanQueueAttack = canAttack;
    }

    public void EnablePlayerSkill(bool canSkill) {
        player.GetComponentInChildren<CharacterSkill>().CanSkill = canSkill;
    }

    // access npc
    public void EnableAlly(bool isActive) {
        // Disabling sends "knockdown" and enabling sends "revive" to the ally's behavior tree.
        var eventString = (!isActive) ? "knockdown" : "revive";
        ally.GetComponent<BehaviorTree>().SendEvent(eventString);
    }

    public void AllyAISendEvent(string eventName) {
        ally.GetComponent<BehaviorTree>().SendEvent(eventName);
    }

    // reset stats
    public void ResetPlayerPosition() {
        player.position = playerSpawnPoint.position;
    }

    public void ResetAllyPosition() {
        if (isTestingSolo) {
            return;
        }

        ally.position = allySpawnPoint.position;
    }

    public void ResetEnemyKillCount() {
        enemiesKilled = 0;
    }

    public void CountEnemyKill() {
        enemiesKilled++;
    }

    public int GetEnemyKillCount() {
        return enemiesKilled;
    }

    public void CountSandrinoWeakened() {
        sandrinoWeakened++;
    }

    public int GetSandrinoWeakened() {
        return sandrinoWeakened;
    }

    public void ResetSandrinoWeakened() {
        sandrinoWeakened = 0;
    }

    public void ResetCoinsEarnedCount() {
        coinsEarned = 0;
    }

    /// <summary>
    /// Overload for the messaging system; msg.Data must hold a boxed int for the cast.
    /// </summary>
    public void CountCoinsEarned(IMessage msg) {
        CountCoinsEarned((int)msg.Data);
    }

    public void CountCoinsEarned(int coins) {
        coinsEarned += coins;
        // The running total, not the increment, is mirrored into the Score world variable, so 5
        // then 3 coins leave it at 8.
        WorldVariableTracker.GetWorldVariable("Score").CurrentIntValue = coinsEarned;
    }

    public int GetCoinsEarned() {
        return coinsEarned;
    }

    public void PickupMysteryBox() {
        // Repeated pickups leave the MysteryBox world variable at 1.
        WorldVariableTracker.GetWorldVariable("MysteryBox").CurrentIntValue = 1;
        Debug.Log("mystery box acquired");
    }
}
