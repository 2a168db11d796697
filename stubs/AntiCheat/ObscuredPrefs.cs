// Replacement for CodeStage Anti-Cheat Toolkit's ObscuredPrefs (the plugin is not available here):
// stores through UnityEngine.PlayerPrefs under its own prefixed keys, so an ObscuredPrefs key never
// meets a plain PlayerPrefs key of the same name (as in the real plugin, the two are separate stores).
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		private const string KeyPrefix = "ObscuredPrefs.";

		public static int GetInt(string key)
		{
			return UnityEngine.PlayerPrefs.GetInt(KeyPrefix + key, 0);
		}

		public static void SetInt(string key, int value)
		{
			UnityEngine.PlayerPrefs.SetInt(KeyPrefix + key, value);
		}

		public static void Save()
		{
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
