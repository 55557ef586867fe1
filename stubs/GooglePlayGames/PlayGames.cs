// Stand-in for the Google Play Games plugin (GooglePlayGames), not a sign-in service. Activate
// makes it the Social.Active platform; Authenticate answers false unless the host's own call to
// AcceptSignIn let the user in; SignOut signs out. Progress and scores are recorded as sent, signed
// in or not (signed out they are answered false), and the UI asked for while signed in is recorded
// for the host to read.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        bool signedIn, accept;
        /// <summary>Host: achievement ids with the progress sent for them.</summary>
        public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
        /// <summary>Host: scores sent, by leaderboard id.</summary>
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        /// <summary>Host: the UI asked for ("achievements" or the leaderboard id).</summary>
        public readonly List<string> ShownUI = new List<string>();
        string defaultBoard = "";

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
        public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }
        static PlayGamesPlatform() { Host.OnReset(() => instance = null); }

        /// <summary>Host: the player's next sign-in succeeds (a test's own call; nothing else sets it).</summary>
        public void AcceptSignIn() { accept = true; }

        public ILocalUser localUser { get { return this; } }
        public string userName { get { return signedIn ? "Player" : ""; } }
        public string id { get { return signedIn ? "1" : "0"; } }
        public bool authenticated { get { return signedIn; } }
        public bool underage { get { return false; } }
        public void Authenticate(Action<bool> callback) { signedIn = accept; callback?.Invoke(signedIn); }
        public void SignOut() { signedIn = accept = false; }
        public void SetDefaultLeaderboardForUI(string lbid) { defaultBoard = lbid; }
        public void ShowAchievementsUI() { if (signedIn) ShownUI.Add("achievements"); }
        public void ShowLeaderboardUI() { if (signedIn) ShownUI.Add(defaultBoard); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            callback?.Invoke(signedIn);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = score;
            callback?.Invoke(signedIn);
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus { SavedGameSelected, UserClosedUI, InternalError, TimeoutError, AuthenticationError, BadInputError }
    public interface ISavedGameMetadata { }
}
