// Replacement for Unity Ads' bundled MiniJSON parser (UnityEngine.Advertisements.MiniJSON.Json), which the game uses
// as a plain JSON parser. Parses with System.Text.Json into the shapes MiniJSON gives: Dictionary<string, object>,
// List<object>, string, long (integers), double (other numbers), bool, null. Null or malformed text gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Advertisements.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
					return Convert(document.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> table = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
					table[property.Name] = Convert(property.Value);
				return table;
			case JsonValueKind.Array:
				List<object> array = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
					array.Add(Convert(item));
				return array;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long integer;
				if (element.TryGetInt64(out integer))
					return integer;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
