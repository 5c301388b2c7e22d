// Stand-in for Google Play Games (sign-in and leaderboards), not the service: Authenticate signs
// in a local player, ReportScore keeps the best score per leaderboard id for a signed-in player,
// and ShowLeaderboardUI prints the board.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame { }

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();
        bool signedIn;

        public static bool DebugLogEnabled { get; set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null)
                instance = new PlayGamesPlatform();
        }

        /// <summary>Makes Play Games the platform that Social calls go through.</summary>
        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(null);
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated => signedIn;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Console.WriteLine("play games: local player signed in");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!best.TryGetValue(board, out long old) || score > old))
                best[board] = score;
            Console.WriteLine("play games: score " + score + (signedIn ? " reported to " : " refused by ") + board);
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("play games: leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? "local player " + score : "no scores"));
        }
    }
}
