// Stand-in for Google Play Games' PlayGamesPlatform (GooglePlayGames): there are no Play services here. The device's
// account is a setting (env var PLAY_GAMES_ACCOUNT, an account name; AccountSetting for tests): with it, Authenticate
// signs that account in; without it, the player is never signed in. Activate makes it Unity's Social.Active
// platform. A signed-in account's reported scores (the best on each leaderboard) and achievements are kept (see
// SavedGames.cs), LoadScores and LoadAchievements answer from them, and the leaderboard and achievement views print
// what they would show; signed out, reports and loads call back with failure or nothing.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		/// <summary>The account signed in on this device (env var PLAY_GAMES_ACCOUNT; null: none).</summary>
		public static string AccountSetting = Environment.GetEnvironmentVariable("PLAY_GAMES_ACCOUNT");

		private static PlayGamesPlatform sInstance;

		private readonly PlayGamesClientConfiguration configuration;
		private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		private readonly ISavedGameClient savedGame;

		private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			this.configuration = configuration;
			savedGame = new SavedGameClient(this);
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			sInstance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Instance
		{
			get { return sInstance ?? (sInstance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build())); }
		}

		// Makes this platform Unity's Social.Active (with a default configuration if none was given).
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return sInstance;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public ISavedGameClient SavedGame
		{
			get { return savedGame; }
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		// The board's scores: the signed-in account's best, ranked first (no other player is known here).
		public void LoadScores(ILeaderboard board, Action<bool> callback)
		{
			long value;
			Leaderboard leaderboard = board as Leaderboard;
			if (!user.authenticated || leaderboard == null)
			{
				if (callback != null)
					callback(false);
				return;
			}
			bool has = PlayGamesAccount.Load(user.id).Scores.TryGetValue(board.id, out value);
			leaderboard.localUserScore = has ? new Score(value, user.id) : null;
			leaderboard.scores = has ? new IScore[] { leaderboard.localUserScore } : new IScore[0];
			if (callback != null)
				callback(true);
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			if (callback != null)
				callback(user.authenticated && Array.IndexOf(userIDs, user.id) >= 0 ? new IUserProfile[] { user } : new IUserProfile[0]);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (user.authenticated)
				PlayGamesAccount.Update(user.id, a => a.Achievements[achievementID] = (a.Achievements.TryGetValue(achievementID, out double p) ? p : 0) + steps);
			if (callback != null)
				callback(user.authenticated);
		}

		public void SignOut()
		{
			user.authenticated = false;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
				PlayGamesAccount.Update(user.id, a => a.Achievements[achievementID] = Math.Max(progress, a.Achievements.TryGetValue(achievementID, out double p) ? p : 0));
			if (callback != null)
				callback(user.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
				PlayGamesAccount.Update(user.id, a => a.Scores[board] = Math.Max(score, a.Scores.TryGetValue(board, out long s) ? s : long.MinValue));
			if (callback != null)
				callback(user.authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> list = new List<IAchievement>();
			if (user.authenticated)
				foreach (KeyValuePair<string, double> a in PlayGamesAccount.Load(user.id).Achievements)
					list.Add(new Achievement { id = a.Key, percentCompleted = a.Value });
			if (callback != null)
				callback(list.ToArray());
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			if (callback != null)
				callback(new IAchievementDescription[0]);
		}

		public void ShowAchievementsUI()
		{
			if (user.authenticated)
				Console.Out.WriteLine("[Play Games] achievements of " + user.userName + ": " + Join(PlayGamesAccount.Load(user.id).Achievements));
		}

		public void ShowLeaderboardUI()
		{
			if (user.authenticated)
				Console.Out.WriteLine("[Play Games] leaderboards of " + user.userName + ": " + Join(PlayGamesAccount.Load(user.id).Scores));
		}

		private static string Join<T>(Dictionary<string, T> entries)
		{
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, T> e in entries)
				list.Add(e.Key + " " + e.Value);
			return list.Count == 0 ? "none" : string.Join(", ", list);
		}

		private class Score : IScore
		{
			public Score(long value, string userID)
			{
				this.value = value;
				this.userID = userID;
			}

			public long value { get; private set; }
			public string userID { get; private set; }
			public int rank { get { return 1; } }
		}

		private class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
		}

		// The local player: the device's account once Authenticate has signed it in.
		private class PlayGamesLocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				authenticated = !string.IsNullOrEmpty(AccountSetting);
				if (callback != null)
					callback(authenticated);
			}

			public bool authenticated { get; set; }

			public bool underage
			{
				get { return false; }
			}

			public string userName
			{
				get { return authenticated ? AccountSetting : string.Empty; }
			}

			public string id
			{
				get { return authenticated ? AccountSetting : string.Empty; }
			}

			public bool isFriend
			{
				get { return false; }
			}

			public Texture2D image
			{
				get { return null; }
			}
		}
	}
}
