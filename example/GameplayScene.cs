/*
 * Builds the gameplay scene's objects in code, in place of scene loading, and runs the flow
 * graph's tasks against them. Build makes the two heroes' actors, the spawn points and the tagged
 * objects first. It then makes the StatsManager, GameManager and UIController through Scene, which
 * fills each component's fields while its object is inactive, so the values are in place when it
 * wakes. Player, ally and attack prefabs come from Prefab, inactive, and are handed to the
 * managers. Build ends by letting one frame pass, so the scene has been through a frame before Run
 * is called with any task.
 */
using BehaviorDesigner.Runtime;
using DarkTonic.CoreGameKit;
using DG.Tweening;
using NodeCanvas.Framework;
using plyGame;
using plyGame.Data;
using StatsLoading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene's objects, built in code as scene loading would: the managers with their fields, the two
/// heroes' plyGame actors, the player and ally prefabs, the pooled attacks, spawn points and tagged objects.
/// </summary>
public class GameplayScene
{
    public GameManager gameManager;
    public StatsManager statsManager;
    public UIController uiController;
    public Blackboard blackboard;
    public Transform playerSpawnPoint, allySpawnPoint;

    /// <summary>Runs one of the flow graph's tasks on the scene's blackboard and prints its status.</summary>
    public void Run(ActionTask task)
    {
        // The scene's blackboard is passed for both of Execute's arguments, and the logged status
        // is whatever Execute returns, after the task's type name.
        Debug.LogFormat("{0}: {1}", task.GetType().Name, task.Execute(blackboard, blackboard));
    }

    /// <summary>Builds the scene; forceTristan sets the inspector's forced choice of Tristan.</summary>
    public static GameplayScene Build(bool forceTristan = false)
    {
        var scene = new GameplayScene();
        // Tristan is level 2 with 120 health and 12 attack, Malia level 1 with 90 health and 15
        // attack; MakeActor derives the other attributes from these.
        var tristan = MakeActor("Tristan", 2, 120, 12);
        var malia = MakeActor("Malia", 1, 90, 15);

        scene.playerSpawnPoint = Point("PlayerSpawnPoint", new Vector3(-2, 0, 0));
        scene.allySpawnPoint = Point("AllySpawnPoint", new Vector3(-4, 0, 0));
        // Each name is used as both the object's name and its tag, and the object carries a
        // GenericChecker that is already checked.
        foreach (var tag in new[] { "TristanID", "MaliaID" }) new GameObject(tag) { tag = tag }.AddComponent<GenericChecker>().IsChecked = true;
        new GameObject("FollowerWaypoint") { tag = "FollowerWaypoint" };

        scene.statsManager = Scene<StatsManager>("StatsManager", s =>
        {
            EngineHost.Set(s, "tristanData", tristan);
            EngineHost.Set(s, "maliaData", malia);
            // The attack list is read back from the StatsManager and its two fields filled in
            // place; each hero gets one pooled attack keyed to attack1.
            var attacks = EngineHost.Get<object>(s, "attackList");
            EngineHost.Set(attacks, "tristanAttacks", new[] { Attack("TristanSlash", GalviRoPlyGameKeys.attack1) });
            EngineHost.Set(attacks, "maliaAttacks", new[] { Attack("MaliaShot", GalviRoPlyGameKeys.attack1) });
        });

        scene.gameManager = Scene<GameManager>("GameManager", g =>
        {
            EngineHost.Set(g, "playerTristanPrefab", Player("PlayerTristan"));
            EngineHost.Set(g, "playerMaliaPrefab", Player("PlayerMalia"));
            EngineHost.Set(g, "allyTristanPrefab", Ally("AllyTristan"));
            EngineHost.Set(g, "allyMaliaPrefab", Ally("AllyMalia"));
            EngineHost.Set(g, "playerSpawnPoint", scene.playerSpawnPoint);
            EngineHost.Set(g, "allySpawnPoint", scene.allySpawnPoint);
            // forceTristan sets both the forced-choice flag and isPlayingAsTristan, so with false
            // nothing is forced and isPlayingAsTristan starts false.
            EngineHost.Set(g, "forcePlayerChoice", forceTristan);
            EngineHost.Set(g, "isPlayingAsTristan", forceTristan);
        });

        scene.uiController = Scene<UIController>("UIController", u =>
        {
            EngineHost.Set(u, "playerIcon", new GameObject("PlayerIcon").AddComponent<Image>());
            EngineHost.Set(u, "tristanIcon", new Sprite { name = "TristanIcon" });
            EngineHost.Set(u, "maliaIcon", new Sprite { name = "MaliaIcon" });
            EngineHost.Set(u, "areaProgressTextContainer", new GameObject("AreaProgress").AddComponent<TextMeshProUGUI>());
            var arrow = new GameObject("ProgressionArrow");
            arrow.AddComponent<Image>();
            // The arrow gets an Image before its DOTweenAnimation, and only the tween component is
            // handed to the controller.
            EngineHost.Set(u, "progressionArrow", arrow.AddComponent<DOTweenAnimation>());
            EngineHost.Set(u, "progressionOverlay", new GameObject("ProgressionOverlay").AddComponent<DOTweenAnimation>());
        });
        new GameObject("PlaythroughStatsManager").AddComponent<PlaythroughStatsManager>();
        scene.blackboard = new GameObject("GameFlow").AddComponent<Blackboard>();
        // One frame passes here, after every object above exists and is active, before the scene
        // is returned.
        EngineHost.Frames(1);
        return scene;
    }

    /// <summary>A scene object: its component's fields are set before it wakes.</summary>
    static T Scene<T>(string name, System.Action<T> fields) where T : Component
    {
        var go = new GameObject(name);
        // AddComponent on an inactive object defers the component's waking, so fields runs first
        // and activating the object afterwards wakes it with those values already set.
        go.SetActive(false);
        var component = go.AddComponent<T>();
        fields(component);
        go.SetActive(true);
        return component;
    }

    static Transform Point(string name, Vector3 position)
    {
        var point = new GameObject(name).transform;
        point.position = position;
        return point;
    }

    static Actor MakeActor(string name, int level, float health, float attack)
    {
        var actor = new GameObject(name).AddComponent<Actor>();
        actor.actorClass = new ActorClass { currLevel = level };
        // Each start value grows by a tenth of itself per level; for Tristan's attack 12 this
        // gives attack2 14, attack3 16 and skillDamage 36 (3.6 per level), while health 120 gains
        // 12 per level and mod_dmg_skl stays at 1 with 0.1 per level.
        foreach (var (key, start) in new[] { (GalviRoPlyGameKeys.health, health), (GalviRoPlyGameKeys.attack1, attack),
            (GalviRoPlyGameKeys.attack2, attack + 2), (GalviRoPlyGameKeys.attack3, attack + 4), (GalviRoPlyGameKeys.skillDamage, attack * 3), ("mod_dmg_skl", 1f) })
            actor.actorClass.attributes.Add(new ActorAttribute(new ActorAttributeDef { ident = key, startValue = start, perLevel = start / 10 }));
        return actor;
    }

    /// <summary>An inactive prefab with the given components.</summary>
    internal static GameObject Prefab(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        // The object stays inactive, so none of the components added here wake on it.
        go.SetActive(false);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    static Transform Player(string name)
    {
        var player = Prefab(name, typeof(Killable), typeof(PlayerStatsLoader), typeof(PlayerAttack), typeof(CharacterSkill));
        // Body is made inactive by Prefab and then switched on, so it is active in itself but
        // still not active in the hierarchy while the player object is off.
        Prefab("Body", typeof(PlayerMove)).transform.SetParent(player.transform);
        player.transform.GetChild(0).gameObject.SetActive(true);
        return player.transform;
    }

    static Transform Ally(string name)
    {
        var ally = Prefab(name, typeof(Killable), typeof(AllyStatsLoader), typeof(BehaviorTree));
        // The ally's behavior tree gets an empty SharedTransform under Target, the variable
        // Program reads back as the ally's follow target.
        ally.GetComponent<BehaviorTree>().SetVariable("Target", new SharedTransform());
        return ally.transform;
    }

    /// <summary>A pooled attack, preloaded as the scene's pool would be.</summary>
    static Transform Attack(string name, string attribute)
    {
        var attack = Prefab(name, typeof(Killable), typeof(AttackStatsLoader));
        // attackAttribute names the actor attribute the loader reads; both heroes' attacks here
        // use attack1.
        EngineHost.Set(attack.GetComponent<AttackStatsLoader>(), "attackAttribute", attribute);
        // Two copies of each attack are added to the pool.
        PoolBoss.AddPoolItem(attack.transform, 2);
        return attack.transform;
    }
}
