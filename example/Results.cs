/*
 * Builds the results and pause objects on top of a built GameplayScene and then plays the end of a
 * run through them. Play calls Build first: the Score and Stars_Earned world variables, the
 * ResultData texts handed to the UIController, three stars and the score counter are set up, the
 * last two while their objects are inactive, and one frame passes. Play then times the kills and
 * coins with TrackTime, runs the score and tracking tasks, and enters the results FSM's count-up
 * and star actions, waiting game time between them. It ends with a pause and a resume, whose
 * events the listener records in heard.
 */
using System.Collections.Generic;
using DarkTonic.CoreGameKit;
using DoozyUI;
using GarleLin;
using HutongGames.PlayMaker;
using NodeCanvas.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The results part of the gameplay scene, built in code as scene loading would: the Score and Stars_Earned world
/// variables, ResultData's texts on the UIController, three result stars, the score count-up on the results FSM, the
/// pause panel and button and a pause listener. Play runs the end of a run as the game-flow graph and the results FSM would.
/// </summary>
public class Results
{
    public ResultData data;
    public ResultStar[] stars;
    /// <summary>
    /// Counts Score up in its text mesh through the DOTweenAnimateInt on the same object.
    /// </summary>
    public WorldVariableResultInt counter;
    public PlayMakerFSM fsm;
    public PauseGame pause;
    public PauseEventDispatcher pauseEvents;
    /// <summary>What the pause listener heard, in order.</summary>
    public readonly List<string> heard = new List<string>();

    public static Results Build(GameplayScene scene, int starsEarned)
    {
        var r = new Results();
        Variable("Score", 0);
        // Score starts at 0; Stars_Earned takes the starsEarned given to Play, which is 2 in
        // Program's call.
        Variable("Stars_Earned", starsEarned);
        r.data = new GameObject("Results").AddComponent<ResultData>();
        r.data.score = Text("ScoreText");
        r.data.killed = Text("KilledText");
        r.data.coins = Text("CoinsText");
        // The UIController's resultsHandler becomes this ResultData, so its three texts are where
        // UpdateGameScore's results show up in the log below.
        EngineHost.Set(scene.uiController, "resultsHandler", r.data);

        r.stars = new ResultStar[3];
        for (int i = 0; i < 3; i++)
        {
            var star = new GameObject("Star" + i);
            // Each star is inactive while its UIElement and ResultStar are set up, so ResultStar
            // wakes with its element and its index 0, 1 or 2 already set; each element starts
            // hidden.
            star.SetActive(false);
            var element = star.AddComponent<UIElement>();
            element.elementName = "Star" + i;
            element.startVisible = false;
            r.stars[i] = star.AddComponent<ResultStar>();
            EngineHost.Set(r.stars[i], "element", element);
            EngineHost.Set(r.stars[i], "index", i);
            star.SetActive(true);
        }

        var counter = new GameObject("ScoreCounter");
        counter.SetActive(false);
        var tweener = counter.AddComponent<DOTweenAnimateInt>();
        // The count-up lasts 1 s at an even rate, so Play's read at 0.5 s falls mid-way and its
        // read at 1.1 s falls after the end.
        tweener.duration = 1f;
        tweener.easeType = DG.Tweening.Ease.Linear;
        r.counter = counter.AddComponent<WorldVariableResultInt>();
        EngineHost.Set(r.counter, "variableName", "Score");
        EngineHost.Set(r.counter, "textMesh", Text("ScoreCountText"));
        EngineHost.Set(r.counter, "prefix", "Score ");
        EngineHost.Set(r.counter, "tweener", tweener);
        EngineHost.Set(r.counter, "isTween", true);
        // The counter wakes only here, after variableName, textMesh, prefix, tweener and isTween
        // have all been set.
        counter.SetActive(true);

        r.fsm = new GameObject("ResultsFSM").AddComponent<PlayMakerFSM>();
        var panel = new GameObject("PausePanel").AddComponent<UIElement>();
        panel.elementName = "Pause";
        panel.elementCategory = "GameplayElements";
        panel.startVisible = false;
        r.pause = new GameObject("PauseButton").AddComponent<PauseGame>();
        EngineHost.Set(r.pause, "isResume", true);
        r.pauseEvents = r.pause.gameObject.AddComponent<PauseEventDispatcher>();
        var listener = new GameObject("PauseListener").AddComponent<PauseEventListener>();
        // heard gets GAME_PAUSE and GAME_UNPAUSE in the order the listener's events fire.
        listener.OnPaused.AddListener(() => r.heard.Add("GAME_PAUSE"));
        listener.OnUnPaused.AddListener(() => r.heard.Add("GAME_UNPAUSE"));
        EngineHost.Frames(1);
        return r;
    }

    /// <summary>The end of a run: kills and coins counted as the scene's events would, the play time tracked, the
    /// score shown, counted up and starred, the stats sent; then a pause and a resume.</summary>
    public static void Play(GameplayScene scene, int kills, int coins, int starsEarned)
    {
        var r = Build(scene, starsEarned);
        // The same GameTime parameter object is passed to both TrackTime runs and to
        // FirebaseResultsTrack, so all three tasks share one value.
        var gameTime = new BBParameter<float> { name = "GameTime" };
        // Only this first run sets ignoreLastRecordedTime; the second run below leaves it at its
        // default.
        scene.Run(new TrackTime { totalGameTime = gameTime, ignoreLastRecordedTime = true });
        // Kills are half a second of game time apart, so Program's 12 kills take 6 s before the
        // coins are counted and the time is tracked again.
        for (int i = 0; i < kills; i++) { scene.gameManager.CountEnemyKill(); EngineHost.Seconds(0.5f); }
        scene.gameManager.CountCoinsEarned(coins);
        scene.Run(new TrackTime { totalGameTime = gameTime });
        scene.Run(new UpdateGameScore());
        Debug.LogFormat("results: score {0}, killed {1}, coins {2}", r.data.score.text, r.data.killed.text, r.data.coins.text);

        r.fsm.Enter(new TweenResultVariableAction { resultVariableTweener = r.counter.gameObject, onCompleteEvent = FsmEvent.GetFsmEvent("COUNTED") });
        // The text is read 0.5 s after the action is entered, then again 0.6 s later at 1.1 s.
        EngineHost.Seconds(0.5f);
        Debug.LogFormat("count-up half way: {0}", EngineHost.Get<TextMeshProUGUI>(r.counter, "textMesh").text);
        EngineHost.Seconds(0.6f);
        Debug.LogFormat("count-up: {0}", EngineHost.Get<TextMeshProUGUI>(r.counter, "textMesh").text);
        foreach (var star in r.stars)
        {
            // Each star is entered in turn and given 0.6 s before its element's visibility is read
            // by the star's name.
            r.fsm.Enter(new ShowResultStarAction { starTweener = star.gameObject, onCompleteEvent = FsmEvent.GetFsmEvent("STAR_DONE") });
            EngineHost.Seconds(0.6f);
            Debug.LogFormat("{0}: shown {1}", star.name, UIManager.IsVisible(star.name));
        }
        Debug.LogFormat("results FSM events: {0}", string.Join(", ", r.fsm.Fsm.SentEvents));
        scene.Run(new FirebaseResultsTrack { totalGameTime = gameTime });

        // The dispatcher's Pause comes before the button's PauseOn, and Unpause before PauseOff;
        // timeScale and the pause panel's visibility are logged after each pair.
        r.pauseEvents.Pause();
        r.pause.PauseOn();
        Debug.LogFormat("paused: timeScale {0}, pause panel shown {1}", Time.timeScale, UIManager.IsVisible("Pause", "GameplayElements"));
        r.pauseEvents.Unpause();
        r.pause.PauseOff();
        Debug.LogFormat("resumed: timeScale {0}, pause panel shown {1}; the listener heard {2}", Time.timeScale,
            UIManager.IsVisible("Pause", "GameplayElements"), string.Join(", ", r.heard));
    }

    static void Variable(string name, int value)
    {
        // The world variable is named by its object's name and starts at value.
        new GameObject(name).AddComponent<WorldVariable>().startingValue = value;
    }

    static TextMeshProUGUI Text(string name) { return new GameObject(name).AddComponent<TextMeshProUGUI>(); }
}
