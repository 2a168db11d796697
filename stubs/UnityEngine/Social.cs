// Stand-in for Unity's Social API and UnityEngine.SocialPlatforms (the engine is not rebuilt): the default
// platform has no signed-in player: Authenticate and every Report*/Load* call back with failure / nothing, and a
// leaderboard's scores never load.
// A sign-in plugin stand-in may set Social.Active to its own platform.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        Texture2D image { get; }
    }
    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        bool underage { get; }
    }
    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
    }
    public interface IAchievementDescription
    {
        string id { get; set; }
        string title { get; }
    }
    public enum TimeScope { Today = 0, Week = 1, AllTime = 2 }
    public struct Range
    {
        public int from, count;
        public Range(int fromValue, int valueCount) { from = fromValue; count = valueCount; }
    }
    public interface IScore
    {
        long value { get; }
        string userID { get; }
        int rank { get; }
    }
    public interface ILeaderboard
    {
        string id { get; set; }
        TimeScope timeScope { get; set; }
        Range range { get; set; }
        IScore[] scores { get; }
        IScore localUserScore { get; }
        void LoadScores(Action<bool> callback);
    }

    /// <summary>A leaderboard as Social.CreateLeaderboard makes it: the active platform loads its scores.</summary>
    public class Leaderboard : ILeaderboard
    {
        public string id { get; set; }
        public TimeScope timeScope { get; set; } = TimeScope.AllTime;
        public Range range { get; set; } = new Range(1, 10);
        public IScore[] scores { get; internal set; } = new IScore[0];
        public IScore localUserScore { get; internal set; }
        public void LoadScores(Action<bool> callback) { Social.Active.LoadScores(this, callback); }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        ILeaderboard CreateLeaderboard();
        void LoadScores(ILeaderboard board, Action<bool> callback);
        void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>The platform used when no sign-in plugin is active: nobody is signed in.</summary>
    public class Local : ISocialPlatform
    {
        sealed class LocalUser : ILocalUser
        {
            /// <summary>
            /// Always calls back false, and authenticated stays false, whereas Unity's Local
            /// platform signs in a placeholder local user and calls back true.
            /// </summary>
            public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
            public bool authenticated { get { return false; } }
            public bool underage { get { return false; } }
            public string userName { get { return "Lerpz"; } }
            public string id { get { return "0"; } }
            public bool isFriend { get { return false; } }
            public Texture2D image { get { return null; } }
        }
        readonly ILocalUser m_User = new LocalUser();
        public ILocalUser localUser { get { return m_User; } }
        public ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
        public void LoadScores(ILeaderboard board, Action<bool> callback) { if (callback != null) callback(false); }
        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) { if (callback != null) callback(new IUserProfile[0]); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { if (callback != null) callback(false); }
        public void ReportScore(long score, string board, Action<bool> callback) { if (callback != null) callback(false); }
        public void LoadAchievements(Action<IAchievement[]> callback) { if (callback != null) callback(new IAchievement[0]); }
        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { if (callback != null) callback(new IAchievementDescription[0]); }
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// Has no LoadScores, LoadAchievementDescriptions or CreateAchievement, which Unity's Social
    /// offers; the first two can still be reached through Active.
    /// </summary>
    public static class Social
    {
        static ISocialPlatform s_Active;
        public static ISocialPlatform Active
        {
            get { return s_Active ?? (s_Active = new Local()); }
            set { s_Active = value; }
        }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
        public static ILeaderboard CreateLeaderboard() { return Active.CreateLeaderboard(); }
        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) { Active.LoadUsers(userIDs, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
        internal static void Reset() { s_Active = null; }
    }
}
