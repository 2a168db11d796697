/*
 * Maps mission ids to lines of a per-language text asset. The integer value of an eMISSION_NAME
 * member is the line index. BWMissionLoadText loads the asset picked by DHGlobal's language into
 * the inherited stringList only while that list is empty. GetList loads on demand and returns the
 * line at the enum's number. OnUpdateLoad reloads without that check, so after the language
 * changes, later GetList calls read the new file.
 */
using UnityEngine;
using DungeonDLL;
//DHLoadBW_Mission
public enum eMISSION_NAME
{
	COIN_50 ,
	COIN_300,
	COIN_800,
	DELETE_CABIN_3 ,
	DELETE_CABIN_5,
	DELETE_CABIN_8,
	DELETE_CABIN_12,
	REINFORCE_WP_TRY,
	REINFORCE_WP_SUCCESS,
	REINFORCE_WP_20,
	PURCHACE_100_DEDAL,
	
	LOGIN_1 ,
	LOGIN_3,
	LOGIN_7,
	LOGIN_14 ,
	

	BUY_LEVEL_UP_POTION,
	LOGIN,


	WP_LEVEL_4,
	WP_LEVEL_6,
	ARMOR_LEVEL_4,
	ARMOR_LEVEL_6,
	
	BOW_WP,
	OCNACE_WP,
	ONEHAND_WP,
	OPEN_3PET,
	
	COIN_LOSE_PERCENT_20,
	MONSTAR_LIEFT_20,
	WP_LEVEL_LEFT_4,
	WP_LEVEL_LEFT_6,
	ARMOR_LEVEL_LEFT_4,
	
	ARMOR_LEVEL_LEFT_6,
	BOW_WP_LEFT,
	ANCNCE_WP_LEFT,
	ONEHAND_WP_LEFT,
	DEFENCE_CHALLENGE_OPEN,
	
	SOUL_JAR_OPEN,
	PET_LEVEL_4,
	PET_LEVEL_6,
	USED_GOLD_POTION_LEFT,
	
	USED_GOLD_POTION_EXPLORE_LEFT,
	DEDAL_STONE_WP,
	DEDAL_STONE_ARMOR,
	DEDAL_STONE_PETS,
	DEFENCE_FLOORE_10

	,DEDAL_STONE_LEFT
	// The names below are the mission ids the code uses, set to the numbers the code pins: the id is the
	// row of CSV/CSVMissionTable and the line of the mission text. Day 1-4, week 5-8, month 9-13 (the
	// last of each is its "clear all"), achievement lists 14-139 (14-29 count world-mode clears), skill
	// unlocks 136-139 and 169, and ids above 170 are mail-only (shown with the EQUIPMENT_ARRIVE text).
	,JoinCount = 1, WorldMode_Ranking, TryTimeAttack_Clear, DayMission_Clear
	,WolrdMode_RankingEnd = 5, TrySingleBossMode_Clear, TryExploreMode_Clear, WeekMission_Clear
	,WorldMode_End_M = 9, MakeEquipMentStrong_3, MakeEquipMentStrong_10, Make_ClassUp_3, Month_Mission_Clear
	,MOB_KILL_IN_1 = 30, MOB_KILL_IN_25 = 54
	,ClearChapter_1 = 55, ClearChapter_2, ClearChapter_3, ClearChapter_4, ClearChapter_5
	,ClearHardChapter_1_1, ClearHardChapter_2_2, ClearHardChapter_3_3, ClearHardChapter_4_4, ClearHardChapter_5_5
	,ClearChapter_1_HR, ClearChapter_2_HR, ClearChapter_3_HR, ClearChapter_4_HR, ClearChapter_5_HR
	,ClearChapter_1_HG, ClearChapter_2_HG, ClearChapter_3_HG, ClearChapter_4_HG, ClearChapter_5_HG
	,LEVEL_UP_PLAYER_10 = 80, LEVEL_UP_PLAYER_40 = 83, Pet_MISSION_Start, Pet_MISSION_END = 87
	,TIME_ATTACK_Start, TIME_ATTACK_End = 91, BOSS_RAID_Start, BOSS_RAID_End = 95, SurVival_Start, SurVival_End = 99
	,OPEN_SKILL_LAND_TREMOR = 136, OPEN_SKILL_FORWARD_ROLL, OPEN_SKILL_STUN_SHIELD, OPEN_SKILL_WHIRLWIND
	,MakeEquipMentStrong3Times, MakeEquipMentStrong10Times, Make_ClassUp_3times, YOU_NEED_MANA, YOU_REVIVAL_ONCE_TIME
	,OPEN_SKILL_FURIOUS_ATTACK = 169, EQUIPMENT_ARRIVE
	,PUSH_GIFT_GEM, PUSH_ARMOR_A_C, PUSH_ARMOR_S, PUSH_WP_A_C, PUSH_WP_S, PVP_REWARD_GEM, PVP_REWARD_GOLD, PVP_REWARD_KEY
	,COUPONE_REWARD_FACEBOOK, COUPONE_REWARD_PRE_REG, COUPONE_REWARD_SPECIAL_REG, COUPONE_REWARD_SPECIAL_NOR
	
};
/// <summary>
/// stringList, _txtFile, fileFullPath and nCount come from DHLoadTextBase. This class only fills
/// them.
/// </summary>
public class BWMissionLoadText : DHLoadTextBase 
{
	public BWMissionLoadText ()
	{
	}
	/// <summary>
	/// Loads at most once. Any entry already in stringList makes this return before a file is
	/// chosen.
	/// </summary>
	protected override void OnLoad ()
	{
		if (stringList.Length > 0)
						return;
		// Each language maps to its own asset under Resources/Language. Any language without a
		// case falls back to the English file.
		switch (SingltonBase<DHGlobal>.Instance.g_eLangugage) {
		case eLangugage.HANGLE:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Hangle");
						break;
		case eLangugage.ENGLISH:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		case eLangugage.RUSIAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Rusian");
						break;
		case eLangugage.CHINESE:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_China");
						break;
		case eLangugage.JAPAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Japan");
						break;
		case eLangugage.PORTUGAL:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Portugal");
						break;
		default:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		}

		// Split on '\n' gives one entry per file line. Any '\r' in the file stays at the end of
		// its entry.
		fileFullPath = _txtFile.text;
		nCount = 0;
		stringList = fileFullPath.Split ('\n');
		// The text has already been copied into fileFullPath and stringList, so releasing the
		// asset leaves the strings usable.
		Resources.UnloadAsset(_txtFile);

	}
	/// <summary>
	/// Unlike OnLoad, this always reloads, so it can replace text that was loaded for a different
	/// language.
	/// </summary>
	public override void OnUpdateLoad ()
	{
		if (stringList.Length > 0) {
						stringList = null;
				}
		switch (SingltonBase<DHGlobal>.Instance.g_eLangugage) {
		case eLangugage.HANGLE:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Hangle");
						break;
		case eLangugage.ENGLISH:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		case eLangugage.RUSIAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Rusian");
						break;
		case eLangugage.CHINESE:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_China");
						break;
		case eLangugage.JAPAN:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Japan");
						break;
		case eLangugage.PORTUGAL:	
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_Portugal");
						break;
		default:
						_txtFile = (TextAsset)Resources.Load ("Language/Mission_English");
						break;
		}
		
		fileFullPath = _txtFile.text;
		nCount = 0;
		stringList = fileFullPath.Split ('\n');
		Resources.UnloadAsset(_txtFile);
	}



	/// <summary>
	/// Loads first if the list is empty, then indexes by the enum's integer. An id with no matching
	/// line throws; EQUIPMENT_ARRIVE = 170, for example, needs a file of at least 171 lines.
	/// </summary>
	public virtual string GetList (eMISSION_NAME InTex)
	{
		if (stringList.Length <= 0) {
						OnLoad();
				}
		
		return stringList [(int)InTex];	
	}

	

}
