// Stand-in for the game's own server (not rebuilt): what it keeps. The host names a state file; it is read at the
// start and written whenever an answer changes it, so the next start finds the logins, ranks, black list, used
// coupons and the rest. Without a file (the tests) the state starts empty and stays in memory.
// The file is JSON, one member per field below (missing members are empty). The server's operators put their data
// in the same file before a start: the title's event (eventIndex ... currentVersion), "coupons" (code → reply key
// and gems), "gifts", "pushGifts" and "mail" (member id → waiting replies such as "gem=30"), "pvpRewards"
// (name → waiting replies such as "gem=5&gold=100&key=2"), "refundList" (the member ids that may ask for a refund).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.StringComparer;

namespace GameServer
{
	public sealed partial class GameServerStandIn
	{
		sealed class State
		{
			// The title's event: "eventIndex:startMonth:startDay:endMonth:endDay:onePlusOne:currentVersion".
			public int eventIndex;
			public string eventStartMonth = "0", eventStartDay = "0", eventEndMonth = "0", eventEndDay = "0";
			public int eventOnePlusOne;
			public int currentVersion = 5;
			// Saved rows are the forms as the game posted them. Characters are told apart by name (LOBBY_ID_CHECK keeps
			// names unique); a row sent before a name was chosen is kept under "uuid:" + uuid.
			public Dictionary<string, Form> logins = new Dictionary<string, Form>(OrdinalIgnoreCase);
			public int lastMemberId;
			public Dictionary<string, Form> worldRanks = new Dictionary<string, Form>(OrdinalIgnoreCase);
			public Dictionary<string, Form> timeAttackRanks = new Dictionary<string, Form>(OrdinalIgnoreCase);
			public Dictionary<string, Form> exploreRanks = new Dictionary<string, Form>(OrdinalIgnoreCase);
			public Dictionary<string, Form> skillTables = new Dictionary<string, Form>(OrdinalIgnoreCase);
			// Character → the day, week and month of its last mission reset.
			public Dictionary<string, int[]> missionPeriods = new Dictionary<string, int[]>(OrdinalIgnoreCase);
			// Character → the PvP season (weeks from Tuesday) its PvP table belongs to.
			public Dictionary<string, int> pvpSeasons = new Dictionary<string, int>(OrdinalIgnoreCase);
			public List<Form> blackList = new List<Form>();
			public Dictionary<string, int> fraudPageVisits = new Dictionary<string, int>();
			public Dictionary<string, Coupon> coupons = new Dictionary<string, Coupon>();
			public HashSet<string> couponsUsed = new HashSet<string>();
			// The member ids the operator opened refunds to.
			public HashSet<int> refundList = new HashSet<int>();
			// Waiting gifts, each as the "key=value" pair its caller reads; handed out one per check.
			public Dictionary<int, Queue<string>> gifts = new Dictionary<int, Queue<string>>();
			public Dictionary<int, Queue<string>> pushGifts = new Dictionary<int, Queue<string>>();
			public Dictionary<int, Queue<string>> mail = new Dictionary<int, Queue<string>>();
			public Dictionary<string, Queue<string>> pvpRewards = new Dictionary<string, Queue<string>>(OrdinalIgnoreCase);
			// Reports no answer reads back (purchases, gem totals, ads, shop counts, cheat reports, missions done).
			public Dictionary<string, List<Form>> reports = new Dictionary<string, List<Form>>();
		}

		/// <summary>A coupon: kind is the reply key the game knows (p1, p2, fb, nor, c50, sp, pr), gems its value.</summary>
		sealed class Coupon
		{
			public string kind;
			public int gems;
		}

		// Members fill the collections the fields already hold, so the names keep their case-blind comparers.
		static readonly JsonSerializerOptions StateJson = new JsonSerializerOptions
		{
			IncludeFields = true,
			WriteIndented = true,
			PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
		};

		State s = new State();
		string stateFile, written;

		void LoadState(string file)
		{
			stateFile = file;
			if (file != null && File.Exists(file))
				s = JsonSerializer.Deserialize<State>(written = File.ReadAllText(file), StateJson);
		}

		// Called after each answer, under the lock.
		void SaveState()
		{
			if (stateFile == null)
				return;
			string text = JsonSerializer.Serialize(s, StateJson);
			if (text == written)
				return;
			File.WriteAllText(stateFile + ".new", text);
			File.Move(stateFile + ".new", stateFile, true);
			written = text;
		}
	}
}
