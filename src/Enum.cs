using UnityEngine;

public enum FINAL_CHAMP_BOSS
{
	/// <summary>
	/// Starts at 1, so MAX is 4 while only three bosses exist; an array sized by MAX leaves index 0
	/// unused.
	/// </summary>
	BOSS01 = 1,
	BOSS02,
	BOSS03,
	MAX,
}
public enum GameState
{
	NONE,
	READY_GO,//게임 시작전 3,2,1,go! 가 나오면서 플레이어 조작 허용.
	ON_GAME,//게임 진행중.
	GAME_PAUSE,//게임 일시정지 상테, 톱니 바퀴를 누르면
	/// <summary>
	/// Per the note this state goes straight to the result screen regardless of how play ended.
	/// </summary>
	ONGAME_END,//모든 상황 종료와 상관 없이 결과 창으로.(crack of time아니면 쓸일 없음.)
	MAX,
}
public enum HIT_TYPE
{
	eDEFAULT = 0,//memmager ==> ItStriDamage  CalcTakeDamagePower에서 계산
	eUSE_TREMOR_SKILL,
	eUSING_WHIRL_WIND_SKILL,//휠윈드 스킬 사용 중일때. 인간 기사.
	eUSE_SHIED_STUN_SKILL,//방패로 적을 때렸을 때 피해량. 인간기사.
	eUSING_ROLL_SKILL_ATTAK,//인간 기사가 구르기 사용 중.
	eUSING_COMBO, //풀콤보 공격 시작 몹 데미지에 곱하기 1.5 (수정) 
	eUSIG_COMBO2,//풀 콤보 일때 두번 짜 리 냥. (후에 공격스킬은 이 현식의 준수해야 냥)
	eUSING_SCALE_OUT, // 체력의 40% 이하일때.
	eUSING_COUNT_ATTACK, //3 의 배수 에 기본 공격인 턴에. 몹데미지에 곱하기 1.3 (수정) 
	eUSING_BASE_ARROW,//여 아처 기본 공격.
	MAX,
	eNOT_USE,
	eUSING_BASE_ATTACK,
}
public enum HealerAnimationID
{
	IDLE,
	RUN,
	HEAL,
	HIT,
	DIE01,
	DIE02,
	MAX
}
public enum HealerState
{
	IDLE,
	HEAL_TO_PLAYER,
	HEAL_TO_SubWarrior,
	HEAL_TO_HEALER,
	HITED,
	FOLLOW,
	PLAYER_DIE,
	MAX,
}
public enum HealerType
{
	/// <summary>
	/// Starts at 1; MAX is 11 for ten healers.
	/// </summary>
	HEALER00 = 1,
	HEALER01,
	HEALER02,
	HEALER03,
	HEALER04,
	HEALER05,
	HEALER06,
	HEALER07,
	HEALER08,
	HEALER09,
	MAX,
}
public interface IMultiPlayer
{
	/// <summary>
	/// Receives the player object explicitly, unlike IPlayer's parameterless call.
	/// </summary>
	void OnIPlayerSetting(GameObject InPlayer);
}
public enum INVENTORY_TYPE
{
	PLAYER_EQUIPMENT,
	PET_EQUIPMENT,
	MAX,
}
public interface IPlayer
{
	void OnIPlayerSetting();
}
public interface ISoundMessage
{
	/// <summary>
	/// DHPlayerEvent must expose a nested Type for this signature to compile.
	/// </summary>
	void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType);
}
public enum ITEM_SHOP_TYPE
{
	RECHARGE,
	EQUIP,
	GEM,
	GOLD,
	ETC,
	EVENT, // 이벤트 상품이거나 추천 상품
	MAX,
}
public enum InGameTalk
{
	NONE,
	STAGE_BOSS_CHAP_BEGIN,//5의 배수 보스 시작시.
	STAGE_BOSS_CHAP_END_TALK_START,//5의 배수 보스전 오그레스 몹 잡고 사라의 말이 떨어지는 맨 처음.
	PRESS_BASE_ATTACK_BUTTON,
	OPEN_TREMOR_SKILL_BUTTON,
	PRESS_TREMOR_SKILL_BUTTON,
	EXPLAIN_UNLIMIT_START_MODE,
	EXPLAIN_UNLIMIT_TOUCH_END_MODE,
	CAMERA_FX_MOVE_END,
	INVEN_TOUCH_GUILIST_END,
	INVEN_TOUCH_ATTACH_BTN_END,
	INVE_TOUCH_DETAIL_END,
	INVE_TOUCH_WP_SLOT_END,
	INVEN_TOUCH_WP_SLOT_STRONG_END,
	INVENT_TOUCH_ALL_BUTTON,
	INVEN_TOUCH_STUFF_CHECK,
	INVENT_TOUCH_STRONG_BUTTON_END,
	WORLD_MAP_NO_ENTER,
}
/// <summary>
/// Each value is posted through "OnTownTutorialTalk" and cast back from int, so the order of
/// members sets the number that is sent.
/// </summary>
public enum InTownTalk
{
	NONE,
	SARA_TOWN_TALK_START,
	SARA_TOUCH_ITEMSHOP_ICON,
	SARA_TOUCH_ITEMSHOP_ICON2,
	SARA_TOUCH_PORTAL_ICON,
	SARA_OPEN_PORTAL_GATE,
	SARA_TOUCH_PET_SHOP,//펫 상점 막 열렸을때.
	SARA_ARRIVE_PET_SHOP,
	SARA_TOUCH_MAIL_BOX,//메일 막 열렸을때.
	SARA_ARRIVE_MAIL_BOX,
	SARA_TOUCH_INVETORY,
	SARA_ARRIVE_INVETORY,
	SARA_TOUCH_MISSION,
	SARA_ARRIVE_MISSION,//임무가 나타난 이후까지 완전 준비 완료.
	SARA_TOUCH_LIST,
	SARA_TOUCH_WORLMAP,
	SARA__ARRIVE_WORLDMAP,
	MAX,
}
public enum Loginstate
{
	NAME_ERROR,
	PWD_ERROR,
	NAME_PWD_ERROR,
	LOGIN_OK,
	MAX,
}
public enum MON_EF
{
	MON_SKELTON_EF,//보스가 스켈톤일때 스톤사라질때의 이펙트.
	MON_SKLETON_DIE_FIRE_EF,//보스가 스켈톤일때 짝짝이될때 불.슬로우모션 됐을때.
	BIG_BLOOD,
	BLOOD_GROUND,
	MAX,
}
public enum MiddleBossType
{
	EASY,
	HARD,
	MAX,
	TYPE_GREEN,
	FIREBALL,
}
public enum PLAYER //액션씬~~
{
	WARRIOR,
	FEMALE_ARCHER,
	MAX,
}
public enum PetAnimatoin
{
	IDLE,
	RUN,
	ATTACK,
	HIT,
	DIE01,
	CUTE,
	MAX,
	_NOT_CHANGE_ = MAX,
}
public enum PetSnd
{
	atk,
	atk1,
	run,
	max,
}
public enum PlayerState
{
	/// <summary>
	/// EXIT is -1 so that NONE stays 0, the default of an unassigned field.
	/// </summary>
	EXIT = -1,
	NONE,
	START_WORKING,
	AUTO_ATTACK_AND_SEARCHING,
	CONTORL_BY_PLAYER,
	FIND_ENEMY,
	RUN_TO_ENEMY,
	ATTACK_ENEMY,
	BOSS_SHOW_WAITING,
	SOMTHING_WRONG_WAY,
	UNLIMIT_MODE,
	CHECK_ENEMY_REST_OF_EXIST,
	MAX,
}
public enum SND
{
	/// <summary>
	/// Values start at 1, so index arrays with value - 1 or size them one larger.
	/// </summary>
	TOWN = 1,
	SINGLE_BOSS_BATTLE,
	CHAPTER_1,
	CHAPTER_2,
	CHAPTER_3,
	/// <summary>
	/// MAX is pinned to 4 rather than counting on, so it equals CHAPTER_2 and does not exceed
	/// CHAPTER_3 (5); it cannot serve as an array length or loop bound over all tracks.
	/// </summary>
	MAX = 4,
}
public enum SOUND_FX
{
	SWING,
	HITED,
	HIT_SWORD,
	INTRO,
	UNDEAD_DIE,
	END,
}
public enum SUB_PLAYER_TYPE
{
	NONE,
	ARCHER,
	WARRIOR,
	HEALER,
	WARLOCK,
	MAX,
}
public enum Semi_PlayerState
{
	SEMIAI_NONE,
	SEMIAI_IDLE,
	SEMIAI_MOVE,
	SEMIAI_ATTACK,
	/// <summary>
	/// Used when a ranged attack fires while still approaching an enemy.
	/// </summary>
	SEMIAI_ATTACK_MOVE,//적에게 접근하다 원거리 공격시.
}
public enum SoliderType
{
	SOLDIER_00_ROW,
	SOLDIER_01,//row_Tiger
	SOLDIER_02,
	SOLIDER_03,//row_skel
	GENERAL_01,
	GENERAL_02,
	DINOSAURIA_0,
	GLADATOR,
	MAX,
	Orc_Slodier,
}
public enum StateAnim
{
	NONE,
	IDLE,
	RUN,
	ATTACK_SKILL,
	ATTACK_RND,//기본
	ATTACK_SPSKILL,
	ATTACK_ROLL,
	ATTACK_RND_CONTITUE,//키미리(아리엄한테) 있음.
	HITED,
	DIE,
	APPEAR,
	APPEAR_AIR,
	RIVIVAL_PLAYER,//키미리(아리엄한테) 있음.
	ATTACK_RND_WIZARD,
	SHOUT,
	DEFENCE,
	ROLL,
	RIDER_IDLE,
	RIDER_RUN,
	RIDER_ATTACK,
	RIDER_PLAYER_ATTACK,
	ARTTACK_SWORD_BASE,
	HIT_DOWN,
	JUMP_ATTACK,
	MAX,
}
public enum SubWarriorAnimationID
{
	IDLE,
	RUN,
	ATTACK,
	HIT,
	DIE01,
	DIE02,
	PLAYER_DIE,//플레이어가 죽은상태로 나타나게 되기 때문.
	MAX
}
public enum SubWarriorFocusState
{
	LATE_UPDATE,//0방식에서 사용. //
	FOLLOW_STATE,
	IDLE_STATE,
	ATTACKING_STATE,
	ENEMY_DISTANCE,
}
public enum TOWN_POS
{
	NONE,
	ITEM_SHOP,
	MAIL_BOX,
	PET_SHOP,
	INVENTORY_SHOP,
	WORLD_MAP,
	MISSOIN,
	PORTAL,
	GACHAR,
}
public enum UI_SOUND_FX
{
	UI_BUTTON_PRESS,
	UI_EQUIPMENT_PRESS,
	UI_REINFORCE_PRESS,
	LEVELUP_Pet,
	LEVELUP_PET_DONE,
	UI_SHOUT_ATTACK,
	WORLDMAP_ARROW,
	DRAG_UIGRID,
	LEVEL_UP,
	THUNDER,
	END,
}
public enum WEAPONE_PROPERTY
{
	WARRIOR,
	HEALER,
	WARLOCK,
	PUBLIC,
	MAX,
	NOTHING = 0, // what every weapon carries: nothing sets another value and the saved one defaults to 0
}
public enum WeaponType
{
	/// <summary>
	/// Starts at 1; MAX is 11 for ten swords.
	/// </summary>
	SWORD_001 = 1,
	SWORD_002,
	SWORD_003,
	SWORD_004,
	SWORD_005,
	SWORD_006,
	SWORD_007,
	SWORD_008,
	SWORD_009,
	SWORD_010,
	MAX,
}



//====================================================================
#region client 추가
public enum eACHIEVMENT
{
	/// <summary>
	/// Reward IDs are written out by hand and do not follow the suffix: suffix n maps to 999 + n
	/// only up to 6, after which 7 and 16 jump to 1011 and 1017.
	/// </summary>
	JOIN_GAME_REWARD_1 = 1000 ,
	JOIN_GAME_REWARD_2 = 1001 ,
	JOIN_GAME_REWARD_4 = 1003 ,
	JOIN_GAME_REWARD_8 = 1007 ,
	JOIN_GAME_REWARD_9 = 1008 ,
	JOIN_GAME_REWARD_11 = 1010,
	JOIN_GAME_REWARD_15 = 1014,
	JOIN_GAME_REWARD_22 = 1021,
	JOIN_GAME_REWARD_23 = 1022,
	JOIN_GAME_REWARD_25 = 1024,

	// 코드기준으로 ID 같아야 하는 것들..
	JOIN_GAME_REWARD_3 = 1002 ,
	JOIN_GAME_REWARD_10 = 1009,
	JOIN_GAME_REWARD_17 = 1016,
	JOIN_GAME_REWARD_5 = 1004 ,
	JOIN_GAME_REWARD_19 = 1018,
	JOIN_GAME_REWARD_24 = 1023,
	JOIN_GAME_REWARD_26 = 1025,
	JOIN_GAME_REWARD_28 = 1027,
	JOIN_GAME_REWARD_6 = 1005 ,
	JOIN_GAME_REWARD_20 = 1019,

	/// <summary>
	/// 1011 and 1017 are also the values of the suffix-12, 13, 14 and 21 and suffix-18 and 27
	/// groups below, so changing either here splits the groups apart.
	/// </summary>
	JOIN_GAME_REWARD_7 = 1011 ,
	JOIN_GAME_REWARD_16 = 1017,

	// 코드기준으로 ID 같아야 하는 것들..
	JOIN_GAME_REWARD_12 = 1011,
	JOIN_GAME_REWARD_18 = 1017,

	// 코드기준으로 ID 같아야 하는 것들..
	JOIN_GAME_REWARD_13 = 1011,
	JOIN_GAME_REWARD_27 = 1017,

	// 코드기준으로 ID 같아야 하는 것들..
	JOIN_GAME_REWARD_21 = 1011,

	// 코드기준으로 ID 같아야 하는 것들..
	JOIN_GAME_REWARD_14 = 1011 ,
}
public enum eAcess
{
	Normal,
	Violation,
	Max,
	READ,
}
public enum eBossRaidtxt
{ 
	YOUCANGET_HERO_SCORE,
	WP,          //무기
	ARMOR,
	RG,
	GET,
	HERO_SCORE,  // 영웅 점수
	ATTACK,      // 공격력
	GEM,		 // 보석
	OK,
	TITLE,
	GOTO_TOWN,
	START,
	JOIN_PARTY,
	NOT_ENOUGH_PEOPLE,
	LEVEL,
	NAME,
	PLAY_TIME,
	ENTRY,
	VOLUNTEER
}
public enum eClassExploreLv
{
	/// <summary>
	/// Zero is a valid lower bound here, unlike the C grade in eClassLv, which starts at 1.
	/// </summary>
	S_MAX = 75,
	S_MIN = 0,
}
public enum eClassLv
{
	/// <summary>
	/// Each grade's MAX equals the next grade's MIN (A_MAX = S_MIN = 76), so bounds checks must use
	/// one inclusive and one exclusive end or a value of 76, 51 or 26 lands in two grades.
	/// </summary>
	S_MAX = 100,
	S_MIN = 76,
	A_MAX = 76,
	A_MIN = 51,
	B_MAX = 51,
	B_MIN = 26,
	C_MAX = 26,
	C_MIN = 1,
}
public enum eCoin
{
	/// <summary>
	/// Starts at 1; max is 4 for three coin kinds.
	/// </summary>
	c10 = 1,
	c50,
	c100,
	max,
}
public enum eDAY_MISSION
{
	/// <summary>
	/// Holds only a count, five daily missions, with no named members.
	/// </summary>
	MAX = 5
}
public enum eDeadmanType
{ // 암살자.
	CLOSE_ATTACK,
	LONG_DISTANCE_ATTACK,
	MAX
}
public enum eEquipMentSide
{
	FROM_SLOT,
	FORM_UIGIRD_LIST,
	END,
}
public enum eEquipOstacle
{
	ARROW_BOWL,
	MOVE_FIRE,
	MOVE_FIRE_BLUE,
	THRON,
	MAX,
}
public enum eEventState
{
	DEFAULT,
	PRESS,
	RELEASE,
	DOUBLE_CLICK,
	BEGIN,
	MOVE,
	END,
	MAX,
}
public enum eEventType
{
	PROGRESS_BAR,
	BUTTON,
	JOYSTIC,
	SCROLL_BAR,
	EVENT_MESSAGE,
	MAX,
}
public enum eExploreLobby
{
	MY_RANK,        // 내 순위 정보
	MY_NAME,
	MY_CLEAR_TIME,
	ABILITY,       //  필요 POINT, 나의 보유 POINT
	INFO,
	MY_RANKINFO,
	GAME_START,
	TITLE,
	OK,  //확인 버튼 ok로 이미지가 변경 되어있었음.
	GOTO_TOWN,  // 돌아가기
	STEP,
	MY_LV
}
public enum eExploreRank
{
	LEVEL_SELECT_TITLE,
	LEVEL_SELCCT_CONTENT,
	STEP,
	OK,  // 확인.
	MAX
}
public enum eGameMode
{   // in game에 현재 게임모드를 이곳에 담으면 됨. {점수 처리. 행위에 따른 점수 처리} 등의 용도.
	SINGLE_MENU,
	SINGLE,
	SURVIVAL,
	TOWN,
	SINGLE_BOSS_RAID,
	STAGE_BOSS,
	INVENTORY,
	ITEM_SHOP,
	PET_STORE,
	SKILL_ROOM,
	CRACK_OF_TIME,
	EXPLORE_FOR_PET,
	DAY_DUNGEON,
	VIEW_RANK,
	TIME_ATTACK_LOBBY,
	EXPLORE_LOBBY, // 펫찾기 및 야수 탐색대.
	PVP_LOBBY,
	PVP_BATTLE,
	DF_BATTLE_FIELD,
	// The pets' menu checks, PetAIBase and LobbyThunder name the lobby mode (SINGLE_MENU, set by BWLobbyManager) under these names.
	NONE = SINGLE_MENU, LOBBY = SINGLE_MENU, MAIN_LOBBY = SINGLE_MENU, BOSS_MODE_LOBBY = SINGLE_MENU, TITLE = SINGLE_MENU, TITLE_SCREEN = SINGLE_MENU,
	LOGIN = SINGLE_MENU, UNDEFINED = SINGLE_MENU, CONQUEST = SINGLE_MENU, TOWER_CLIMBING = SINGLE_MENU, Market = SINGLE_MENU,
	ITEM_SHOP_POPUP = DF_BATTLE_FIELD + 1,
	INFINITY,
}
public enum eGameResult
{
	WIN,
	LOSE,
	REVIVAL,
	GOTO_SHOP_POPUP,
	CRACK_OF_TIME,
	REWARD_GOLD_TWICE,
	EXPLORE_MODE_WIN,
	LOSE_PVP,
	WIN_PVP,
	END
}
public enum eHAND
{
	RIGHT,
	LEFT,
	COMBO,
	BACK_TO_FRONT_COMBO,
	SHIELD_DASH_ATTACK,
	END,
}
public enum eHeroMonster
{
	MAN_ZI,
	MAX
}
public enum eHeyzapState
{
	/// <summary>
	/// NONE is -1 so that the first real placement, TITLE_ADS, is 0.
	/// </summary>
	NONE = -1,
	TITLE_ADS,
	GAME_RESULT,
	ITEM_SHOP_VIDEO,
	WORLD_MAP_VIDEO,
	TOWN_PORTAL_VIDEO
}
#endregion
