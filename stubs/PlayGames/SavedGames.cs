// Stand-in for Google Play Games' saved games (GooglePlayGames.BasicApi.SavedGame) and for the account's data the
// Play Games service keeps: the signed-in account's named saves (binary blobs), its best score on each leaderboard
// and its achievements' progress, kept in play_games.json beside the saves (Application.persistentDataPath), one
// entry per account name. There is no UI: the saved-game list prints what it would show and is closed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy { UseLongestPlaytime, UseOriginal, UseUnmerged, UseManual, UseLastKnownGood, UseMostRecentlySaved }
	public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }
	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2, InternalError = -1, TimeoutError = -2, AuthenticationError = -3, BadInputError = -4 }

	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
	}

	public struct SavedGameMetadataUpdate
	{
		public string Description;

		public class Builder
		{
			private string description;

			public Builder WithUpdatedDescription(string description)
			{
				this.description = description;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate { Description = description };
			}
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
	}

	// The saves of the signed-in account (none while signed out).
	internal sealed class SavedGameClient : ISavedGameClient
	{
		private sealed class Metadata : ISavedGameMetadata
		{
			public bool IsOpen { get; set; }
			public string Filename { get; set; }
		}

		private readonly PlayGamesPlatform platform;

		internal SavedGameClient(PlayGamesPlatform platform)
		{
			this.platform = platform;
		}

		/// <summary>
		/// Unlike the real client, which reads from the given source and settles conflicting copies
		/// by the given strategy, this stub ignores both: it keeps one copy per filename, so it
		/// just opens that name.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			if (!platform.localUser.authenticated)
				completedCallback(SavedGameRequestStatus.AuthenticationError, null);
			else
				completedCallback(SavedGameRequestStatus.Success, new Metadata { IsOpen = true, Filename = filename });
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			if (metadata == null || !metadata.IsOpen)
			{
				completedCallback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			string data;
			PlayGamesAccount.Account account = PlayGamesAccount.Load(platform.localUser.id);
			completedCallback(SavedGameRequestStatus.Success, account.Saves.TryGetValue(metadata.Filename, out data) ? Convert.FromBase64String(data) : new byte[0]);
		}

		/// <summary>
		/// The description in updateForMetadata is dropped here, unlike the real client, which
		/// stores it with the save; only the bytes are kept, and null data is stored as empty.
		/// </summary>
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (metadata == null || !metadata.IsOpen || !platform.localUser.authenticated)
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			PlayGamesAccount.Update(platform.localUser.id, a => a.Saves[metadata.Filename] = Convert.ToBase64String(updatedBinaryData ?? new byte[0]));
			callback(SavedGameRequestStatus.Success, new Metadata { IsOpen = false, Filename = metadata.Filename });
		}

		/// <summary>
		/// The count and the create and delete options are ignored, and no save can be picked: the
		/// callback never gets SavedGameSelected, as it can in the real client.
		/// </summary>
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			if (!platform.localUser.authenticated)
			{
				callback(SelectUIStatus.AuthenticationError, null);
				return;
			}
			Console.Out.WriteLine("[Play Games] " + uiTitle + ": " + string.Join(", ", PlayGamesAccount.Load(platform.localUser.id).Saves.Keys));
			callback(SelectUIStatus.UserClosedUI, null);
		}
	}
}

namespace GooglePlayGames
{
	// What the Play Games service keeps for each account, in play_games.json beside the saves.
	internal static class PlayGamesAccount
	{
		internal sealed class Account
		{
			public Dictionary<string, string> Saves { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, long> Scores { get; set; } = new Dictionary<string, long>();
			public Dictionary<string, double> Achievements { get; set; } = new Dictionary<string, double>();
		}

		private static string File { get { return Path.Combine(Application.persistentDataPath, "play_games.json"); } }

		private static Dictionary<string, Account> All()
		{
			if (!System.IO.File.Exists(File))
				return new Dictionary<string, Account>();
			return JsonSerializer.Deserialize<Dictionary<string, Account>>(System.IO.File.ReadAllText(File)) ?? new Dictionary<string, Account>();
		}

		internal static Account Load(string name)
		{
			Account account;
			return All().TryGetValue(name, out account) ? account : new Account();
		}

		internal static void Update(string name, Action<Account> change)
		{
			Dictionary<string, Account> all = All();
			Account account;
			if (!all.TryGetValue(name, out account))
				all[name] = account = new Account();
			change(account);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
		}
	}
}
