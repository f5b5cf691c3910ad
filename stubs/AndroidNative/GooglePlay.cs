// Stand-in for Android Native's Google Play services (a host): lets the game's scripts run here without the
// plug-in. Nothing is sent: scores submitted are kept for the host to read, leaderboards hold what the host puts
// in them, and results come only when the host raises them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SA.Common.Pattern
{
    /// <summary>A component made on a hidden object the first time Instance is asked for.</summary>
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject(typeof(T).Name) { hideFlags = HideFlags.HideAndDontSave };
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}

public enum GPBoardTimeSpan { ALL_TIME, WEEK, TODAY }
public enum GPCollectionType { GLOBAL, FRIENDS }

public class GPPlayer
{
    public string playerId = "";
    public string name = "";
}

public class GPScore
{
    public GPScore(long score, int rank, GPBoardTimeSpan timeSpan, GPCollectionType collection, string leaderboardId, string playerId, string tag)
    {
        LongScore = score; Rank = rank; TimeSpan = timeSpan; Collection = collection;
        LeaderboardId = leaderboardId; PlayerId = playerId; Tag = tag;
        Player = new GPPlayer { playerId = playerId, name = playerId };
    }

    public long LongScore { get; set; }
    public int Rank { get; set; }
    public GPBoardTimeSpan TimeSpan { get; set; }
    public GPCollectionType Collection { get; set; }
    public string LeaderboardId { get; set; }
    public string PlayerId { get; set; }
    public string Tag { get; set; }
    public GPPlayer Player { get; set; }
}

public class GPLeaderBoard
{
    public GPLeaderBoard(string id) { Id = id; }
    public string Id { get; private set; }
    /// <summary>For the host: the scores the board holds.</summary>
    public readonly List<GPScore> Scores = new List<GPScore>();

    public List<GPScore> GetScoresList(GPBoardTimeSpan timeSpan) { return Scores.Where(s => s.TimeSpan == timeSpan).ToList(); }

    public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection)
    {
        var me = GooglePlayManager.Instance.player.playerId;
        return Scores.FirstOrDefault(s => s.TimeSpan == timeSpan && s.Collection == collection && s.PlayerId == me);
    }
}

public class GP_LeaderboardResult
{
    public GP_LeaderboardResult(GPLeaderBoard leaderboard, bool succeeded, string message)
    {
        Leaderboard = leaderboard; IsSucceeded = succeeded; Message = message;
    }

    public GPLeaderBoard Leaderboard { get; private set; }
    public bool IsSucceeded { get; private set; }
    public string Message { get; private set; }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public static event Action<GP_LeaderboardResult> ActionScoreSubmited;
    public static event Action<GP_LeaderboardResult> ActionScoresListLoaded;

    readonly Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();
    /// <summary>For the host: the signed-in player (none until the host sets one).</summary>
    public GPPlayer player = new GPPlayer();
    /// <summary>For the host: every score submitted, in order.</summary>
    public readonly List<(string leaderboardId, long score)> Submitted = new List<(string, long)>();

    public void SubmitScoreById(string leaderboardId, long score) { Submitted.Add((leaderboardId, score)); }

    public void ShowLeaderBoardById(string leaderboardId) { Debug.Log("Google Play: show leaderboard " + leaderboardId); }

    /// <summary>Asks for scores; the host answers with RaiseScoresListLoaded.</summary>
    public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan timeSpan, GPCollectionType collection, int maxResults) { }

    public GPLeaderBoard GetLeaderBoard(string leaderboardId)
    {
        if (!boards.TryGetValue(leaderboardId, out var board)) boards[leaderboardId] = board = new GPLeaderBoard(leaderboardId);
        return board;
    }

    /// <summary>For the host: Google Play's answer to a submit.</summary>
    public static void RaiseScoreSubmitted(GP_LeaderboardResult result) { ActionScoreSubmited?.Invoke(result); }

    /// <summary>For the host: Google Play's answer to a score request.</summary>
    public static void RaiseScoresListLoaded(GP_LeaderboardResult result) { ActionScoresListLoaded?.Invoke(result); }
}
