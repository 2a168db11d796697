/// <summary>
/// Declares int-backed enums that give names to fixed numbers, plus structs made only of public
/// fields that each hold one record. No member has behavior, shares state or needs a call order, so
/// all meaning lives in the code that casts these values or fills these fields. A member without an
/// initializer takes the previous member's value plus one, and the first one defaults to 0. Every
/// member named MAX is one past the value before it. Names such as OK or NEED_GOLD recur in several
/// enums with different numbers.
/// </summary>
public enum eSkillTxt
{
	ACTIVE	= 0,
	PASSIVE,
	TREMOR,
	WHIRLWIND,
	SKILL_SHIELD_STUN,
	SKILL_ROLL,
	ATK_UP,
	CRITICAL_RATIO,
	CIRITICAL_DMG,
	SPEED_UP,
	HEALTH_UP,
	SHIELD_UP,
	MANA_UP,
	ATK,
	ARMOR,
	LEARN,
	LIMIT_LV,
	/// <summary>
	/// Groups 1 to 4 run on without gaps, five entries each, so entry g_i is 17 + (g-1)*5 + (i-1);
	/// for example ACTIVE_SKILL_3_2 is 17 + 10 + 1 = 28.
	/// </summary>
	ACTIVE_SKILL_1_1,
	ACTIVE_SKILL_1_2,
	ACTIVE_SKILL_1_3,
	ACTIVE_SKILL_1_4,
	ACTIVE_SKILL_1_5,
	ACTIVE_SKILL_2_1,
	ACTIVE_SKILL_2_2,
	ACTIVE_SKILL_2_3,
	ACTIVE_SKILL_2_4,
	ACTIVE_SKILL_2_5,
	ACTIVE_SKILL_3_1,
	ACTIVE_SKILL_3_2,
	ACTIVE_SKILL_3_3,
	ACTIVE_SKILL_3_4,
	ACTIVE_SKILL_3_5,
	ACTIVE_SKILL_4_1,
	ACTIVE_SKILL_4_2,
	ACTIVE_SKILL_4_3,
	ACTIVE_SKILL_4_4,
	ACTIVE_SKILL_4_5,
	/// <summary>
	/// PASSIVE_ATK_UP is 37, right after ACTIVE_SKILL_4_5 at 36, so the five-step formula applied
	/// to group 5 lands here and not on ACTIVE_SKILL_5_1.
	/// </summary>
	PASSIVE_ATK_UP,
	PASSIVE_CRITICAL_RATIO_UP,	
	PASSIVE_CRITICAL_DMG_UP,
	PASSIVE_MOVE_SPEED_UP,
	PASSIVE_HP_UP,
	PASSIVE_ARMOR_UP,
	PASSIVE_MP_UP,
	LESS_GOLD,
	LESS_GEM,
	NOTICE_TITLE,
	/// <summary>
	/// eSkillTxt.OK is 47; the OK members of eTXT (43), eTimeAtk (3), eTitle (2), eTownTxt (25) and
	/// eWorldMapMsg (48) are separate types with other numbers and cannot be compared without
	/// casts.
	/// </summary>
	OK,
	/// <summary>
	/// Group 5 occupies 48 to 52, after OK.
	/// </summary>
	ACTIVE_SKILL_5_1,
	ACTIVE_SKILL_5_2,
	ACTIVE_SKILL_5_3,
	ACTIVE_SKILL_5_4,
	ACTIVE_SKILL_5_5,
	/// <summary>
	/// COUNT_ATTACK is 53, so group 6 starts at 54 and ends at 58.
	/// </summary>
	COUNT_ATTACK,
	ACTIVE_SKILL_6_1,
	ACTIVE_SKILL_6_2,
	ACTIVE_SKILL_6_3,
	ACTIVE_SKILL_6_4,
	ACTIVE_SKILL_6_5,
	/// <summary>
	/// This is 59 and MAX is 60, so an array sized by MAX has 60 entries, indexes 0 to 59.
	/// </summary>
	ACTIVE_SKILL_FURIOUS_ATTACK,
	MAX
};
/// <summary>
/// NONE is 0 and therefore the default, so an unset eSlotList field reads as NONE; the real slots
/// run from HEAD = 1 to DEFENCE_WEAPONE = 12.
/// </summary>
public enum eSlotList
{
	NONE,
	HEAD,
	SHOULDER,
	SIGNAL,
	HAND,
	HAND_UP,
	RING_RIGHT,
	RING_LEFT,
	LEG,
	SHOES,
	BODY,
	ATTACK_WEAPONE,
	DEFENCE_WEAPONE,
	/// <summary>
	/// MAX is 13, so an array sized by it keeps index 0 for NONE beside the 12 slots.
	/// </summary>
	MAX
};
/// <summary>
/// Numbered from ATK = 0 with no explicit values, so blank lines between groups do not affect
/// numbering: DETAIL_INFO follows TOTAL_MANA (31) as 32.
/// </summary>
public enum eTXT
{
	ATK,
	DEF,
	LV,
	REINFORCE,
	OPTION_CHANGE,
	LIFE,
	RECOVERY_HP,
	MP,
	GETBACK_MP,
	CRITICAL_CHANCE,
	CRITI_DAMEAGE,
	MOVE_SPEED,
	ICE,
	POISON,
	FIRE,
	NEED_GOLD,
	NEED_GEM,
	NEED_STRONG_STONE,
	SELLING_EQUP_MSG,
	Triangle,
	EXP,
	SPECIAL_POWERUP,
	SKILL,
	SHOP,
	SELL ,
	EQUIP ,
	REMOVE,
	NEED_LV,	
	ZONE,
	CLASS_UP,
	ATK_SPEED,
	TOTAL_MANA,

	DETAIL_INFO,
	SHOW_ALL,

	SLOT_OPEN_TITLE,
	SLOT_OPEN_CONTENT,
	SLOT_OPEN_OK,
	
	TOUCH_TO_SCREEN,
	BACK_TO_TOWN,
	
	NOTICS,
	BACK_TO_WORLDMAP,
	
	SPECIAL_TITLE,
	SPECIAL_CONTENT,
	/// <summary>
	/// eTXT.OK is 43.
	/// </summary>
	OK,

	LEVEL_LIMIT,	
	SUCCESS_STRENTH,

	WOULD_YOU_LIKE_CLASSUP,
	CLASS_UP_SUCCESS,

	DO_YOU_SELL_ALL,
	TOTAL,
	SELECTED_SELL,
	SELECTED_All,
	DO_YOU_SELL_SELECTED,
	
	/// <summary>
	/// CANCEL is 53 and MAX 54; inserting one member anywhere above shifts each later value by one,
	/// for example CANCEL would become 54.
	/// </summary>
	CANCEL,
	
	MAX
};			

/// <summary>
/// Four values, 0 to 3, with MAX = 4.
/// </summary>
public enum eTimeAtk
{
	LEVEL_SELECT_TITLE,
	LEVEL_SELCCT_CONTENT,	
	STEP,
	OK,
	MAX
};
			
/// <summary>
/// Values 0 to 6 with no MAX member, so its count is only available by other means, such as
/// Enum.GetValues, whose length here is 7.
/// </summary>
public enum eTitle
{		
	Title,
	CONTENT,
	OK,	
	UPDATEA_START,
	PATCH_UPDATE,
	EXPLANE_YOUHAVE_UPDATE_FILE,
	
	FRAUD_NOTIC
}

/// <summary>
/// Numbered from BGM = 0; the member after COMING_SOON has the only explicit value in this enum.
/// </summary>
public enum eTownTxt
{			
	BGM,
	FX,
	HANGLE,
	ENGLISH,
	ITEMSHOP_MSG,	
	GACHAR_MSG,
	
	INVENTORY_MSG,
	GOTO_WORLDMAP,
	PETSTORE_MSG,
	TEMP_BOX,
	MAIL_BOX,
	MAIL,
	
	TIME_ATTACK,
	EXPLOR_PET,
	BOSS_RAID,
	
	PET_SHOP_NEED_5LEVEL,
	
	YOU_NEED_40_LEVEL,
	YOU_NEED_MINIMUM_10,
	
	CHALLENGE_TITLE,
	WORLD_MODE_ENTER,
	TIME_ATTACK_ENTER,
	BOSS_RAID_ENTER,
	YOU_NEED_KEY,			
	
	TITLE,
	GAME_OUT_MSG,
	/// <summary>
	/// OK is 25, and RECEIVE_ALL on the next member line is 26.
	/// </summary>
	OK,
	
	// mission
	RECEIVE_ALL,
	/// <summary>
	/// MISSION_TITLE is 27, and DAILY_MISSION to MONTH_MISSION are 28 to 30.
	/// </summary>
	MISSION_TITLE,
	
	DAILY_MISSION,
	WEEK_MISSOIN,
	MONTH_MISSION,
	
	/// <summary>
	/// HERO_MISSON1 to HERO_MISSON7 are 31 to 37, so mission k is HERO_MISSON1 + (k-1); for example
	/// 4 gives 34.
	/// </summary>
	HERO_MISSON1,	
	HERO_MISSON2,
	HERO_MISSON3,	
	HERO_MISSON4,
	HERO_MISSON5,
	HERO_MISSON6,
	HERO_MISSON7,
	
	//item  explan
	AUTO_SKIL,
	/// <summary>
	/// AUTO_SKIL above is 38, so this is 39 and HEAL_POSION is 43.
	/// </summary>
	ATTACK_10UP,
	DEFENCE_10UP,
	EXP_20UP,
	MANA_POSTION,
	HEAL_POSION,
	
	//tutorial
	START,
	/// <summary>
	/// START above is 44, so SARA is 45.
	/// </summary>
	SARA,
	
	
	TRY_MODE,
	ITEM_LIST,
	NORMAL,
	HARD,
	
	//reward
	REWARD,
	
	PRESS_ANY_KEY,
	
	/// <summary>
	/// TIP_1 to TIP_4 are 52 to 55.
	/// </summary>
	TIP_1,
	TIP_2,
	TIP_3,
	TIP_4,
	
	GOTO_ITEMSHOP_ENTERKEY,
	GOT0_ITEM_SHOP_GOLD,
	GOTO_ITEM_SHOP_MANA,
	GOTO_ITEM_SHOP_HEALPOTION,
	
	/// <summary>
	/// NEED_SLOT is 60; FREE_REWARD and EXIT_READY below are 61 and 62.
	/// </summary>
	NEED_SLOT,
	
	//FREE_REWARD		
	FREE_REWARD,
	
	// exit
	
	EXIT_READY,
	/// <summary>
	/// EXIT_SAVE_DATA_START is 63 and EXIT_SAVE_DATA_END is 64.
	/// </summary>
	EXIT_SAVE_DATA_START,
	EXIT_SAVE_DATA_END,
	
	// menu
	DEFENCE_MODE,			
	/// <summary>
	/// DEFENCE_MODE above is 65, so ITEM_SHOP to LEFT_TIME run from 66 to 75.
	/// </summary>
	ITEM_SHOP,
	PET_SHOP,
	INVENTORY,
	MISSION_LIST,
	WORLD_MAP,
	BOARD,
	HERO_RANK,			
	LEVEL_LIMIT_10,
	LEVEL_LIMIT_40,
	LEFT_TIME,
	
	//save load menu,
	
	SETTING_TITLE,
	/// <summary>
	/// SETTING_TITLE above is 76, so LOAD_DATA to COUPONE are 77 to 80.
	/// </summary>
	LOAD_DATA,
	SAVE_DATA,
	REFUND,
	COUPONE,
	
	//refund
	UNDER_CONSTRUCT,
	//gift
	GIFT_TITLE,
	/// <summary>
	/// UNDER_CONSTRUCT is 81 and GIFT_TITLE 82, so CONNECT_SERVER is 83.
	/// </summary>
	CONNECT_SERVER,

	SUCCEESS_SEND_GEM,
	REFUND_FAIL,
	CONNECT_ERROR,
	INVALID_INPUT,
	THIS_NUMBER_USED_ALEADY,
	THIS_NUMBER_DOES_NOT_EXIST,
	SUCEES_RECIEVE_GEM,
	SUCESS_RECIEVE_PET,	
	HAVE_GOOD_DAY,
	SEND,
	/// <summary>
	/// COMING_SOON is 94; the next member is set to 97, so 95 and 96 have no name.
	/// </summary>
	COMING_SOON,
	
	//parts upgrade
	REWARD_CONTENT =97,
	/// <summary>
	/// The member above is fixed at 97, so this is 98; adding three members after COMING_SOON would
	/// give 95, 96 and 97, and the third would share 97 with REWARD_CONTENT.
	/// </summary>
	RESTART_GAME_TO_GRAPHIC,
	GAME_END_SOON,
	
	SMITH,
	MSG_NEED_TARGET,
	STRENGTH_TITLE,
	SELECT_EQUIPMENT,
	START_UPGRADE,
	/// <summary>
	/// eTownTxt.NEED_GOLD is 105, unlike eTXT.NEED_GOLD (15) and eWorldMapMsg.NEED_GOLD (46).
	/// </summary>
	NEED_GOLD,
	NEED_UPGRADE_STONE,
	SUCCES_GEAR_UPGRADE_TITLE,
	APPLY,
	REMOVE,
	EXPLAIN_GARCH_UPGRADE,
	STRONG,
	TUTORIAL_SKIP,
	/// <summary>
	/// MAX is 113 while 111 members precede it, so looping from 0 to MAX-1 visits 95 and 96, where
	/// Enum.IsDefined is false and ToString gives the number.
	/// </summary>
	MAX
};

/// <summary>
/// Max is 0 and the only value, so a loop bounded by it runs zero times and an array sized by it is
/// empty.
/// </summary>
public enum eTutorial_Stage_1
{
	Max = 0
};

/// <summary>
/// Same shape as eTutorial_Stage_1: Max = 0 is the only value.
/// </summary>
public enum eTutorial_Town
{
	Max = 0
};

/// <summary>
/// Explicit values leave 0, 2 and 14 without names, so default(eURLMode) is 0, which is not a
/// member.
/// </summary>
public enum eURLMode
{
	LOBBY_MODE 					= 1,
	/// <summary>
	/// LOBBY_MODE_DEL is set to 10; implicit values follow the previous line, not the largest
	/// value, so the numbering below restarts from SAVE_TIME_ATTACK_MODE = 3.
	/// </summary>
	LOBBY_MODE_DEL				= 10,
	SAVE_TIME_ATTACK_MODE 		= 3,
	/// <summary>
	/// ITEM_SHOP_MODE is 4, and the members count on to ITEM_ADS = 9.
	/// </summary>
	ITEM_SHOP_MODE 				,
	ITEM_SHOP_VERIFY 			,
	LOAD_TIME_ATTACK_RANK_LIST 	,
	TIME_ATTACK_LOBBY_MY_LIST 	,
	LOBBY_ID_CHECK 				,
	/// <summary>
	/// A member added right after ITEM_ADS would get 10 and share it with LOBBY_MODE_DEL; C#
	/// accepts the duplicate, but a switch cannot list both as separate cases.
	/// </summary>
	ITEM_ADS 					,
	/// <summary>
	/// Set to 11, so LOAD_RANK_DATA and GIFT_ITEM_CHECK are 12 and 13.
	/// </summary>
	SAVE_RANK_DATA 				= 11,
	LOAD_RANK_DATA 				,
	GIFT_ITEM_CHECK 			,

	/// <summary>
	/// Set to 15, leaving 14 unnamed; every member from here to MAX counts up by one.
	/// </summary>
	CHECK_REFUND_OPEN 			= 15,
	CHECK_MASTER_KEY_VALUE 		,
	UPDATE_URL_LINK	 			, 
	CHECK_REWARD_USER 			,

	CHECK_COUPONE_NUMBER 		,
	CHECK_REFUND_GEM 			,
	CHECK_MEM_ID	 			,
	ADD_MEM_ID_TO_LOGINTABLE	,
	CHECK_RESET 				,
	CHECK_BLACK_LIST 			,
	/// <summary>
	/// SKILL_CHEAT_DETECTED is 25.
	/// </summary>
	SKILL_CHEAT_DETECTED 		,
	CHECK_PUSH_GIFT 			,
	ADD_BLACKLIST_COUNT 		,
	ADD_GEM_TO_TOTAL_GEMLIST 	,
	CHECK_SERVER_MAIL_BOX 		,
	SEND_TO_ITEM_SHOP 			,
	NOTY_MISSION_DONE 			,
	CHECK_MISSION_STATUS 		,
	RESET_MISSION 				,
	LOAD_TIMEATTACK_PLAYER 		,
	LOAD_MYWORLD_RANK 			,
	REGISTER_SKCHEAT_BLACKLIST 	,
	SAVE_EXPLORE_DATA 			,
	LOAD_EXPLORE_LOBBY 			,
	LOAD_EXPLORE_SELECTED_PLAYER ,
	CHECK_EVENT ,
	/// <summary>
	/// LOAD_PVP_RANK is 41, and SAVE_PVP_RANK is 42.
	/// </summary>
	LOAD_PVP_RANK,
	SAVE_PVP_RANK,
	LOAD_PVP_MYRANK ,
	LOAD_PVP_PLAYER_DETAIL ,
	SEND_MYLV_PVP ,
	SELECT_PVP_PLAYER,
	PVP_REWARD,
	SEND_MY_ATTACK_VALEU_PVP ,
	STAGE_CHECK ,
	CHECK_PVP_MYTABLE,
	SKILL_TABLE,
	UPDATE_RESET_CHARACTER,
	/// <summary>
	/// MAX is 53, one past UPDATE_RESET_CHARACTER (52), although only 50 named values precede it.
	/// </summary>
	MAX 		
}

	
/// <summary>
/// REVIVAL is 1 and MAX 2; the default value 0 has no name.
/// </summary>
public enum eUnityAdsReward
{
	REVIVAL = 1,
	MAX
}

/// <summary>
/// SLOT is 0 and the default, UIGRID 1, MAX 2.
/// </summary>
public enum eUpgradeFrom{
	SLOT,
	UIGRID,
	MAX
};

/// <summary>
/// Values 0 to 2, with no MAX member.
/// </summary>
public enum eWifi{
	TITIE,
	CONTENT,
	OK
};

/// <summary>
/// Starts at 45, so 0 to 44 are unnamed and default(eWorldMapMsg) is 0; an array indexed by it
/// directly needs 75 entries, or the index must subtract 45, for example HERO_MODE 74 minus 45
/// gives 29.
/// </summary>
public enum eWorldMapMsg
{
	NEED_ENTER_KEY = 45,

	NEED_GOLD,
	
	TITLE,
	/// <summary>
	/// eWorldMapMsg.OK is 48.
	/// </summary>
	OK,
	
	NEED_MANA,
	NEED_HEAL,
	INVEN_ICON_TITLE,
	ITEMSHOP_ICON_TITLE,
	TOWN_ICON_TITLE,
	
	STAGE_START,
	MAP_LEVEL,
	NORMAL,
	HARD,
	
	EPISODE,
	SARA,
	
	/// <summary>
	/// ITEM is 60 and the members count on to HERO_MODE = 74.
	/// </summary>
	ITEM,
	AUTO_SKILE,
	ATTACK_10UP,
	DEFENCE_10UP,
	EXP2UP,
	MANA,
	HEAL,
	START,
	EPISOD,
	GAME_END,
	TOO_MANY_EQUIPMENT,
	REWARD,
	SKILL_ICON_TITLE,
	PVP_LOCK_MSG,
	/// <summary>
	/// HERO_MODE is the last member; the trailing comma is allowed, and there is no MAX.
	/// </summary>
	HERO_MODE,
	
};
	
/// <summary>
/// Chapter1_1 is 0, 1 and 2 have no name, and PRESS_ANYKEY restarts the numbering at 3.
/// </summary>
public enum eWorldMapSara
{
	Chapter1_1 = 0,
	PRESS_ANYKEY = 3,
	GOTO_INVENTORY,
	GOTO_SKILL_SHOP,
	GOTO_ITEMSHOP,
	GOTO_PETSHOP,
	GET_HEAL_POTION,
	GET_FREE_ITEM,
	CELEBRATE_LEVEL_UP,
	TAKE_HEAL_POTION,
	GOTO_PREVSTAGE,
	GOTO_PETSHOP_LEARN,
	/// <summary>
	/// MAX is 14, while only 12 named values precede it.
	/// </summary>
	MAX
};
	
	
/// <summary>
/// w_damge is a float and the other numbers are ints; as with every struct here, assigning a row
/// copies all of its fields, and a default row has null strings and zero numbers.
/// </summary>
public struct tagActiveSkill
{
	public string strName;
	public float w_damge;
	public int w_cool_time;
	public int w_spend_mp;
	public int w_gold_price;
	public int w_gem_price;
	public int w_limitLv;
}

/// <summary>
/// m_Num plus three strings, one each for Anim_Warrior, Anim_Archer and ExplainSkill.
/// </summary>
public struct tagAnimatoinRow
{
	public int m_Num;
	public string Anim_Warrior;
	public string Anim_Archer;
	public string ExplainSkill;
	
}

/// <summary>
/// Holds one monhp/monpdef/monAttackDmg triple, unlike the ten in tagMonsterRow, and the reward
/// fields come after it.
/// </summary>
public struct tagBigBossRow
{
	public int monnum;
	public string monname;
	public string monexpl;
	public int monhp ;
	public int monpdef ;
	public int monAttackDmg ;
	
	public int rewardcoin;
	public int rewardpt ;
	public int rewardtemnum;
	
}

/// <summary>
/// strReward and strRewardLv are strings, while gamePlayLv and HeroScore are ints.
/// </summary>
public struct tagBossRaidRow
{

	public string BossSceneName;
	public string hangle;
	public string english;
	
	public int gamePlayLv;
	public string strReward;
	public string strRewardLv;
	
	public int HeroScore;
	public string sprBoss;
}

/// <summary>
/// Two int triples, x/y/z and x2/y2/z2, so the values are whole numbers only.
/// </summary>
public struct tagBtnPosInfo
{
	public int Pos; // warrior or archer;
	
	public int x;
	public int y;
	public int z;
	
	public int x2;
	public int y2;
	public int z2;
	
}

/// <summary>
/// Same field names and order as tagMiddleBossRow and tagMonsterRow, but a separate type, so a
/// value of one cannot be assigned to another without copying field by field.
/// </summary>
public struct tagChampBossRow
{
	public int monnum ;
	public string monname;
	public string monexpl;
	
	public int rewardcoin;
	public int normal_exp ;
	public int hard_exp ;
	
	/// <summary>
	/// Ten numbered triples: the first has no suffix and triple k from 2 to 10 has suffix k, for
	/// example triple 3 is monhp3, monpdef3, monAttackDmg3; there is no array, so choosing one by
	/// number needs a switch.
	/// </summary>
	public int monhp ;
	public int monpdef ;
	public int monAttackDmg ;
	public int monhp2 ;
	public int monpdef2;
	public int monAttackDmg2 ;
	public int monhp3 ;
	public int monpdef3 ;
	public int monAttackDmg3;
	public int monhp4 ;
	public int monpdef4 ;
	public int monAttackDmg4 ;
	public int monhp5 ;
	public int monpdef5 ;
	public int monAttackDmg5 ;
	
	public int monhp6 ;
	public int monpdef6;
	public int monAttackDmg6 ;
	public int monhp7 ;
	public int monpdef7 ;
	public int monAttackDmg7;
	public int monhp8 ;
	public int monpdef8 ;
	public int monAttackDmg8 ;
	public int monhp9 ;
	public int monpdef9 ;
	public int monAttackDmg9 ;
	public int monhp10 ;
	public int monpdef10 ;
	public int monAttackDmg10 ;
	
}

/// <summary>
/// All six fields are ints.
/// </summary>
public struct tagDungeonRow
{
	public int dungeonnum;
	public int Lv_Atk;
	public int Lv_Def;
	public int Lv_Hp;
	public int LV_Exp;
	public int LV_Middle_Exp;
}

/// <summary>
/// m_Num followed by 38 string fields, one for each name listed.
/// </summary>
public struct tagEnemyAnimatoinRow
{
	public int m_Num;
	public string SKELETON_WARRIOR ;
	public string SMALL_BOMB;
	public string GORDO ;
	public string GOBLIN_WARRIOR02;
	public string SKELETON_ARCHER ;
	public string KOBOLD_WARRIOR;
	public string DEAD_MAN ;
	public string GOAT;
	public string BAT ;
	public string SPIDER;
	public string INFERNAL_DOG;
	public string MASK_MONSTER;
	public string MIDDLE_BOSS_GORDO ;
	public string MIDDLE_BOSS_SKELETON ;
	public string MIDDLE_BOSS_DEADMAN;
	public string MIDDLE_BOSS_GOAT ;
	public string MIDDLE_BOSS_MASK ;
	public string CHAMP_BOSS_DEADMAN ;
	public string CHAMP_BOSS_BUTCHER ;
	public string CHAMP_BOSS_BIG_BAT ;
	public string CHAMP_BOSS_ARACHNID ;
	public string CHAMP_BOSS_WIRINOM;
	public string SKELETON_SOLIDER;
	public string YETY_MONSTER;
	public string MIDDLE_BOSS_NATURAL;
	public string MIDDLE_BOSS_CYCLOP ;
	public string SKELETON_WARRIOR2 ;
	public string MIDDLE_BOSS_REPTIL ;
	public string MAN_ZI;
	public string SHEREN ;
	public string SPOIL_FAT ;
	public string GREEN_ZOMBIE ;
	public string XIEZI;
	public string HELL_DOG ;
	public string MAGMA_GREEN;
	public string MAGMA_BIG_RED ;
	public string TWOHEAD ;
	public string ABETH;
}

/// <summary>
/// Nine string fields, one per name.
/// </summary>
public struct tagIndexPartsNameRow
{
	public string armor;
	public string foot;
	public string helmet;
	public string necklare;
	public string ring;
	public string shield;
	public string shoulder;
	public string weapon;
	public string bow;
}


/// <summary>
/// After m_Num and eight named strings come chapter_c_s for c 1 to 5 and s 1 to 9, 45 fields in
/// all; for example chapter 2 stage 4 is chapter_2_4, and choosing by numbers needs a switch or
/// reflection.
/// </summary>
public struct tagLoadScenenRow
{
	public int m_Num;
	public string lobby;
	public string Intro;
	public string town;
	public string Item_shop;
	public string Pet_shop;
	public string Worldmap;
	public string Inventory;
	public string Skill;
	public string chapter_1_1;
	public string chapter_1_2;
	public string chapter_1_3;
	public string chapter_1_4;
	public string chapter_1_5;
	public string chapter_1_6;
	public string chapter_1_7;
	public string chapter_1_8;
	public string chapter_1_9;
	public string chapter_2_1;
	public string chapter_2_2;
	public string chapter_2_3;
	public string chapter_2_4;
	public string chapter_2_5;
	public string chapter_2_6;
	public string chapter_2_7;
	public string chapter_2_8;
	public string chapter_2_9;
	public string chapter_3_1;
	public string chapter_3_2;
	public string chapter_3_3;
	public string chapter_3_4;
	public string chapter_3_5;
	public string chapter_3_6;
	public string chapter_3_7;
	public string chapter_3_8;
	public string chapter_3_9;
	public string chapter_4_1;
	public string chapter_4_2;
	public string chapter_4_3;
	public string chapter_4_4;
	public string chapter_4_5;
	public string chapter_4_6;
	public string chapter_4_7;
	public string chapter_4_8;
	public string chapter_4_9;
	public string chapter_5_1;
	public string chapter_5_2;
	public string chapter_5_3;
	public string chapter_5_4;
	public string chapter_5_5;
	public string chapter_5_6;
	public string chapter_5_7;
	public string chapter_5_8;
	public string chapter_5_9;
	
}


/// <summary>
/// Same layout as tagChampBossRow and tagMonsterRow, including the ten numbered triples.
/// </summary>
public struct tagMiddleBossRow
{
	public int monnum ;
	public string monname;
	public string monexpl;
	
	public int rewardcoin;
	public int normal_exp ;
	public int hard_exp ;
	
	public int monhp ;
	public int monpdef ;
	public int monAttackDmg ;
	public int monhp2 ;
	public int monpdef2;
	public int monAttackDmg2 ;
	public int monhp3 ;
	public int monpdef3 ;
	public int monAttackDmg3;
	public int monhp4 ;
	public int monpdef4 ;
	public int monAttackDmg4 ;
	public int monhp5 ;
	public int monpdef5 ;
	public int monAttackDmg5 ;
	
	public int monhp6 ;
	public int monpdef6;
	public int monAttackDmg6 ;
	public int monhp7 ;
	public int monpdef7 ;
	public int monAttackDmg7;
	public int monhp8 ;
	public int monpdef8 ;
	public int monAttackDmg8 ;
	public int monhp9 ;
	public int monpdef9 ;
	public int monAttackDmg9 ;
	public int monhp10 ;
	public int monpdef10;
	public int monAttackDmg10 ;
}

/// <summary>
/// All nine fields are ints.
/// </summary>
public  struct tagMissionInfo
{
		public int num;
		public int rd_gold;
		public int rd_gem;
		public int rd_wp_a_c;
		public int rd_wp_s;
		public int rd_amror_a_c;
		public int rd_amror_s;

		public int re_crackOfMonster;
		public int totalCount;
}

/// <summary>
/// Same layout as tagChampBossRow and tagMiddleBossRow.
/// </summary>
public struct tagMonsterRow
{
	public int monnum ;
	public string monname;
	public string monexpl;
	
	public int rewardcoin;
	public int normal_exp ;
	public int hard_exp ;
	
	public int monhp ;
	public int monpdef ;
	public int monAttackDmg ;
	public int monhp2 ;
	public int monpdef2;
	public int monAttackDmg2 ;
	public int monhp3 ;
	public int monpdef3 ;
	public int monAttackDmg3;
	public int monhp4 ;
	public int monpdef4 ;
	public int monAttackDmg4 ;
	public int monhp5 ;
	public int monpdef5 ;
	public int monAttackDmg5 ;
	
	public int monhp6 ;
	public int monpdef6;
	public int monAttackDmg6 ;
	public int monhp7 ;
	public int monpdef7 ;
	public int monAttackDmg7;
	public int monhp8 ;
	public int monpdef8 ;
	public int monAttackDmg8 ;
	public int monhp9 ;
	public int monpdef9 ;
	public int monAttackDmg9 ;
	public int monhp10 ;
	public int monpdef10;
	public int monAttackDmg10 ;
	
}

/// <summary>
/// Pairs an int no with a string name.
/// </summary>
public struct tagNameInfo
{
	public int no;
	public string name;
}

/// <summary>
/// Two strings, icon_name and unity_languge.
/// </summary>
public struct tagNationRow
{
	public string icon_name;
	public string unity_languge;
}

public struct tagPartItemNameRow
{
	public int iID;
	public string strContentName;
}

/// <summary>
/// iID, iNeedExp, iPrice, iEquip_LimitLv and iZone are ints, strGrade is a string, the stats are
/// floats, and there are two separate UI names.
/// </summary>
public struct tagPartItemRow
{		
	public int iID;
	public int iNeedExp ;
	public string strGrade ;
	public float fAtk_Speed;
	public float fAtk ;
	public float fDef ;
	public float fAddHP;
	public float fCriti_Rate ;
	public float fCriti_Demage_Ratio ;
	public string strUIName ;
	public string strNormalName ;
	public int iPrice;
	public float fGetBackHP;
	public int iEquip_LimitLv;
	public int iZone;
	public float fMoveSpeed;
	/// <summary>
	/// strArcher_UIName is held apart from strUIName.
	/// </summary>
	public string  strArcher_UIName;
}

/// <summary>
/// Four ints: step, gem reward, gold reward and idifficult.
/// </summary>
public struct tagPartTimeAtkRow
{		
	public int iSTEP ;
	public int IRewardGem;
	public int IRewardGold;
	public int idifficult;
}

/// <summary>
/// Seven float bonuses, two int prices, and two int limits named w_psv_limit1 and w_psv_linit2.
/// </summary>
public struct tagPassiveSkill
{
	public string strName;
	public float w_psv_atkup;
	public float w_psv_criti_ratio;
	public float w_psv_criti_dmg;
	public float w_psv_mpup;
	public float w_psv_speedup;
	public float w_psv_hpup;
	public float w_psv_armor;
	public int w_psv_gold;
	public int w_psv_gem;
	
	public int w_psv_limit1;
	public int w_psv_linit2;
}

/// <summary>
/// m_Num plus one string per listed name.
/// </summary>
public struct tagPetAnimatoinRow
{
	public int m_Num;
	public string Bear;
	public string Fox;
	public string Wolf;
	public string Crocodile;
	public string Lion;
	public string Rhinoceros;
	public string Crow;
	public string Eagle;
	public string Owl;
	public string Goat;
	public string Boar;
	public string Stag;
	public string PlayerAiAnimation;
	public string Tyannosaurus;
	public string Velociraptor;
	public string Sponosaurus;
	public string wolf_saddle ;
	public string tiger_saddle ;
	public string boar_saddle ;
	public string rhino_saddle;
	public string horse_saddle ;
	
}

/// <summary>
/// fNeedExp is an int, so storing a float needs an explicit cast that truncates, for example
/// (int)12.9f gives 12.
/// </summary>
public struct tagPetExpRow
{
	public int iLevel;
	public int fNeedExp;
}

/// <summary>
/// m_AddCriti and fAddBuf are floats; all other fields are ints.
/// </summary>
public struct tagPetInfo
{
	public int Lv;
	public int Atk;
	public int Def;
	public int Hp;
	public float m_AddCriti;
	public int Sell_Gold;
	public int Up_NeedGold;
	public float fAddBuf;
	
}

public struct tagPetListRow
{
	public int guId;
	public string Ui_Prefabe_Name;
	public int rider;
	public int attack_type;
}

public struct tagPetNameRow
{
	public int index;
	public string strPetName;
}

/// <summary>
/// iLevel is an int and every other field is a float.
/// </summary>
public struct tagPlayerRow
{

	public int iLevel;
	public float fAtk;
	public float fDef;
	public float fHP;
	public float fNeed_EXP;
	public float fCritiDmg;
	public float fGetBackHP;
	public float fCritiRatio;
	public float fGetBackMP;
	public float fMP;
	public float fMoveSpeed;
}


/// <summary>
/// natoin_code is an int while coutnry_code is a string.
/// </summary>
public struct tagPvpPlayerRow
{
	public int iID;
	public string name;
	public int iPlayerLv;
	
	public int ihm_lv ;
	public int ish_lv ;
	public int ipt_lv ;
	public int isd_lv ;
	public int ift_lv ;
	
	public int ihp ;
	
	public int wp_lv ;
	public int wg_lv;
	
	public int iatk_score;
	public int idef_score;
	
	public int natoin_code;
	public string coutnry_code;
	
	public int player_type;
}


/// <summary>
/// Three delay/value pairs, matched by the prefixes Enterkey, Gold and Gem.
/// </summary>
public struct tagRewardRow
{
	public int m_Num;
	public int iEnterkey_DelayTime ;
	public int iGold_DelayTime ;
	public int iGem_DelayTime ;
	public int iEnterkey_Value;
	public int iGold_Value;
	public int iGem_Value;
}

public struct tagSoldierAnimaRow
{
	public int m_Num;
	public string SOLDIER_00_ROW ;
	public string SOLIDER_01 ;
	public string SOLDIER_02 ;
	public string SOLDIER_03 ;
	public string GENERAL_01 ;
	public string GENERAL_02 ;
}

/// <summary>
/// All six fields are ints.
/// </summary>
public struct tagSoldierInfo
{
	public int Lv;
	public int Atk;
	public int Def;
	public int Hp;
	public int Up_NeedGold;
	public int Up_NeedST;
}

/// <summary>
/// m_Num plus three strings.
/// </summary>
public struct tagSoundRow
{
	public int m_Num;
	public string Snd_Town1 ;
	public string Stage;
	public string Snd_pvp;
}

/// <summary>
/// fC to fSSS are ints despite their prefix, and SP_C to SP_SSS cover the same six grades, paired
/// by suffix.
/// </summary>
public struct tagStrongLvRow
{
	public string Grade ;
	
	public int fC ;
	public int fB ;
	public int fA ;
	public int fS ;
	public int fSS ;
	public int fSSS ;
	
	public int SP_C;
	public int SP_B;
	public int SP_A;
	public int SP_S;
	public int SP_SS;
	public int SP_SSS;
	
}

/// <summary>
/// m_Num is a string here, while the other rows use an int; the seven fEnd values are floats.
/// </summary>
public struct tagStrongRow
{
	public string m_Num;
	
	public float HM_fEnd;
	public float Body_fEnd;
	public float SH_fEnd;
	public float WP_fEnd;	
	public float Shield_fEnd;
	public float Foot_fEnd;
	public float Wing_fEnd;
}

/// <summary>
/// Seven float ATK/DEF pairs, one pair per prefix: W, H, SH, B, FT, SD, WG.
/// </summary>
public struct tagStrongUpRow
{
	public int m_Num;
	
	public float W_ATK;
	public float W_DEF;
	
	public float H_ATK;
	public float H_DEF;	
	
	public float SH_ATK;
	public float SH_DEF;	
	
	public float B_ATK;
	public float B_DEF;	
	
	public float FT_ATK;
	public float FT_DEF;	
		
	public float SD_ATK;
	public float SD_DEF;
	
	public float WG_ATK;
	public float WG_DEF;
}

/// <summary>
/// strName followed by eleven numbered int fields, SWORDSubW_1 to SWORDSubW_11.
/// </summary>
public struct tagSubWarriorSwordRow
{
	public string strName;
	
	public int SWORDSubW_1 ;
	public int SWORDSubW_2 ;
	public int SWORDSubW_3 ;
	public int SWORDSubW_4 ;
	public int SWORDSubW_5 ;
	public int SWORDSubW_6 ;
	public int SWORDSubW_7 ;
	public int SWORDSubW_8 ;
	public int SWORDSubW_9 ;
	public int SWORDSubW_10 ;
	public int SWORDSubW_11 ;
}

/// <summary>
/// strName plus five int fields for abilities, prices and ratio.
/// </summary>
public struct tagSwordRow
{
	public string strName;
	public int AttackAbility;
	public int DefenceAbility;
	public int Need_Dimond;
	public int Need_Gold;
	public int Critical_Ratio;
}
