// Stand-in for Google Play Games' PlayGamesPlatform (GooglePlayGames): there are no Play services here, so the player
// is never signed in. Activate makes it Unity's Social.Active platform; sign-in, reports and loads call back
// with failure or nothing (a leaderboard's scores never load), and the local user is empty.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform sInstance;

		private readonly PlayGamesClientConfiguration configuration;
		private readonly ILocalUser user = new PlayGamesLocalUser();

		private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			sInstance = new PlayGamesPlatform(configuration);
		}

		// Makes this platform Unity's Social.Active (with a default configuration if none was given).
		public static PlayGamesPlatform Activate()
		{
			if (sInstance == null)
				sInstance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
			Social.Active = sInstance;
			return sInstance;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		public void LoadScores(ILeaderboard board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			if (callback != null)
				callback(new IUserProfile[0]);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void SignOut()
		{
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (callback != null)
				callback(new IAchievement[0]);
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			if (callback != null)
				callback(new IAchievementDescription[0]);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}

		// The local player, who never gets signed in.
		private class PlayGamesLocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}

			public bool authenticated
			{
				get { return false; }
			}

			public bool underage
			{
				get { return false; }
			}

			public string userName
			{
				get { return string.Empty; }
			}

			public string id
			{
				get { return string.Empty; }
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
