// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi), a sign-in and
// leaderboard service: sign-in always succeeds, and each board keeps its best reported score here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            if (instance == null)
                instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(null);
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>
        /// Keeps each board's best score locally and always answers true. The real plugin sends the
        /// score to the service, which can fail.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!bestScores.ContainsKey(board) || bestScores[board] < score)
                bestScores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            bestScores.TryGetValue(board, out long best);
            Debug.Log("Leaderboard " + board + ": best " + best);
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            /// <summary>
            /// Signs in at once with no UI, unlike the real sign-in, which can fail.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}
