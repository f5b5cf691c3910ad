// Stand-in for Android Native's Google Play services (a host): lets the game's scripts run here without the
// plug-in. Nothing is sent: scores submitted are kept per leaderboard and player (the best one), a score request
// ranks them into the leaderboard, and results come only when the host raises them.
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

    readonly Dictionary<string, Dictionary<string, (long score, GPPlayer who)>> bests = new Dictionary<string, Dictionary<string, (long, GPPlayer)>>();

    /// <summary>Keeps the score for the signed-in player if it beats the one kept.</summary>
    public void SubmitScoreById(string leaderboardId, long score)
    {
        Submitted.Add((leaderboardId, score));
        if (!bests.TryGetValue(leaderboardId, out var kept)) bests[leaderboardId] = kept = new Dictionary<string, (long, GPPlayer)>();
        if (!kept.TryGetValue(player.playerId, out var best) || best.score < score)
            kept[player.playerId] = (score, new GPPlayer { playerId = player.playerId, name = player.name });
    }

    public void ShowLeaderBoardById(string leaderboardId) { Debug.Log("Google Play: show leaderboard " + leaderboardId); }

    /// <summary>Ranks the kept scores (highest first) and puts up to maxResults of them, centred on the player, in
    /// the leaderboard (the top ones if the player has none); the host answers with RaiseScoresListLoaded.</summary>
    public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan timeSpan, GPCollectionType collection, int maxResults)
    {
        var ranked = bests.TryGetValue(leaderboardId, out var kept) ? kept.Values.OrderByDescending(s => s.score).ToList() : new List<(long score, GPPlayer who)>();
        int mine = ranked.FindIndex(s => s.who.playerId == player.playerId);
        int start = Math.Max(0, Math.Min(mine - maxResults / 2, ranked.Count - maxResults));
        var board = GetLeaderBoard(leaderboardId);
        board.Scores.RemoveAll(s => s.TimeSpan == timeSpan && s.Collection == collection);
        for (int i = start; i < Math.Min(ranked.Count, start + maxResults); i++)
            board.Scores.Add(new GPScore(ranked[i].score, i + 1, timeSpan, collection, leaderboardId, ranked[i].who.playerId, "") { Player = ranked[i].who });
    }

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
