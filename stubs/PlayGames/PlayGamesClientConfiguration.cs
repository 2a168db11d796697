// Stand-in for Google Play Games' PlayGamesClientConfiguration and its Builder: holds the options the game
// asks for (saved games).
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		private readonly bool savedGamesEnabled;

		private PlayGamesClientConfiguration(bool savedGamesEnabled)
		{
			this.savedGamesEnabled = savedGamesEnabled;
		}

		public class Builder
		{
			private bool savedGamesEnabled;

			public Builder EnableSavedGames()
			{
				savedGamesEnabled = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration(savedGamesEnabled);
			}
		}
	}
}
