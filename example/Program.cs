using System.IO;
using BehaviorDesigner.Runtime;
using DarkTonic.CoreGameKit;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the gameplay scene. It builds the scene's objects and runs the game-flow
/// graph's tasks in the order the graph would, printing what the game logs. `dotnet run --project example -- Malia`
/// plays Malia.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameExample");
        if (args.Length > 0) PlayerPrefs.SetString(LaLunaPlayerPrefKeys.SelectedCharacter, args[0]);

        var scene = GameplayScene.Build();
        scene.Run(new InitializeGame());
        scene.Run(new SpawnPlayer());
        scene.Run(new EnablePlayerControls { enableControls = true });
        scene.Run(new EnableAlly { isAllyActive = true });

        var player = GameObject.FindObjectsOfType<PlayerAttack>()[0];
        var ally = GameObject.FindObjectsOfType<BehaviorTree>()[0];
        Debug.LogFormat("player {0} at {1} with {2} hp; ally {3} at {4} with {5} hp, following {6}, events: {7}",
            player.name, player.transform.position, player.GetComponent<Killable>().currentHitPoints,
            ally.name, ally.transform.position, ally.GetComponent<Killable>().currentHitPoints,
            ((Transform)ally.GetVariable("Target").GetValue()).name, string.Join(",", ally.SentEvents));
        SectorRun.Run(scene);
        Results.Play(scene, 12, 30, 2);
    }
}
