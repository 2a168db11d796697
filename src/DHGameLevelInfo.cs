/*
 * Holds two static string-to-int lookup tables shared by every DHGameLevelInfo instance.
 */
using System.Collections.Generic;

public partial class DHGameLevelInfo
{
	private static Dictionary<string, int> firstKeyMap;

	private static Dictionary<string, int> secondKeyMap;
}
