// Stand-in for the Google Play Games service (GooglePlayGames.PlayGamesPlatform): no sign-in service
// here. Signing in always succeeds; what is reported while signed in is kept for the run, and each
// screen the service would show is printed as a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        readonly List<string> achievements = new List<string>();

        public static bool DebugLogEnabled { get; set; }
        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        /// <summary>Makes the one platform of the run Social.Active.</summary>
        public static PlayGamesPlatform Activate() => (PlayGamesPlatform)(Social.Active = instance ??= new PlayGamesPlatform());

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("Play Games: signed in");
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("Play Games: signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && !achievements.Contains(achievementID))
                achievements.Add(achievementID);
            Console.WriteLine(authenticated ? "Play Games: achievement " + achievementID + " reported" : "Play Games: not signed in");
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
                bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board));
            Console.WriteLine(authenticated ? "Play Games: score " + score + " posted to " + board : "Play Games: not signed in");
            callback(authenticated);
        }

        public void ShowLeaderboardUI() =>
            Console.WriteLine("Play Games leaderboards: " + (bestScores.Count == 0 ? "no scores" : string.Join(", ", bestScores.Select(kv => kv.Key + " best " + kv.Value))));

        public void ShowAchievementsUI() =>
            Console.WriteLine("Play Games achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
    }
}
