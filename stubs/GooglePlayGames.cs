// A plain stand-in for the Google Play Games plug-in: best scores stay in memory, no server.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
    static PlayGamesPlatform instance = new();
    public static bool DebugLogEnabled;
    Dictionary<string, long> best = new();
    string board;
    public bool authenticated { get; private set; }
    public ILocalUser localUser => this;

    public static void Activate() => Social.Active = instance;

    /// <summary>
    /// Sign-in here succeeds at once with no account, unlike the plug-in, which asks Google Play
    /// Games.
    /// </summary>
    public void Authenticate(Action<bool> callback)
    {
        authenticated = true;
        callback(true);
    }

    public void SignOut() => authenticated = false;
    public void SetDefaultLeaderboardForUI(string leaderboard) => board = leaderboard;

    public void ReportScore(long score, string leaderboard, Action<bool> callback)
    {
        best[leaderboard] = Math.Max(score, best.GetValueOrDefault(leaderboard));
        callback(true);
    }

    public void ShowLeaderboardUI()
    {
        Console.WriteLine("leaderboard " + board + ": best " + best.GetValueOrDefault(board));
    }
}
}
