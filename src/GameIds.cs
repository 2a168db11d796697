/// <summary>
/// Holds string identifiers. Eight are compile-time constants prefixed ACHIEVEMENT_ID, and their
/// values are copied into any code that uses them when it is compiled. Five are static read-only
/// fields prefixed LEADERBOARD_ID and are read at run time. The nested Achievements class declares
/// no members.
/// </summary>
public static class GameIds {
	
	public const string LEVEL_40 = "ACHIEVEMENT_ID_LEVEL_40";
	public const string NORMAL_STAGE = "ACHIEVEMENT_ID_NORMAL_STAGE";
	public const string ALL_STAGE = "ACHIEVEMENT_ID_ALL_STAGE";
	public const string EXPLORE_MODE = "ACHIEVEMENT_ID_EXPLORE_MODE";
	public const string TIME_ATTACK = "ACHIEVEMENT_ID_TIME_ATTACK";
	public const string EXPLORE_CLEAR10000 = "ACHIEVEMENT_ID_EXPLORE_CLEAR10000";
	public const string BOSSRAD_CLEAR10000 = "ACHIEVEMENT_ID_BOSSRAD_CLEAR10000";
	public const string TIMEATTACK_CLEAR100000 = "ACHIEVEMENT_ID_TIMEATTACK_CLEAR100000";
	public static readonly string LeaderboardId = "LEADERBOARD_ID";
	public static readonly string lb_ClearCount_Explore = "LEADERBOARD_ID_CLEARCOUNT_EXPLORE";
	public static readonly string lb_MaxTIme_TimeAttack = "LEADERBOARD_ID_MAXTIME_TIMEATTACK";
	public static readonly string lb_ClearCount_BossRaid = "LEADERBOARD_ID_CLEARCOUNT_BOSSRAID";
	public static readonly string lb_ClearCount_TimeAttack = "LEADERBOARD_ID_CLEARCOUNT_TIMEATTACK";
	
	public class Achievements
	{
	};
	
}
