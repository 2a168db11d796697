/*
 * Looks up per-level skill values from two tables held in DHGlobal.s_ScriptCSVPool. In
 * SkillPassiveTable the row is the passive level plus one. In SkillActiveTable each of six active
 * skills owns five consecutive rows, starting at 1, 6, 11, 16, 21 and 26. Each getter logs a
 * negative level and lifts it to zero, caps it at a table limit, turns skill and level into a row
 * number, and returns -1 for skills its switch does not list. GetOpenSkillCheck walks the active
 * rows, using GetSkillType and GetCurrentSkillLv to map each row back to a skill and position, and
 * compares them with values saved in player prefs.
 */
using UnityEngine;

/// <summary>
/// Has only static methods and no fields; every call reads DHGlobal.s_ScriptCSVPool, so that pool
/// must be filled before any method here runs.
/// </summary>
public class DHSkill {
	// 페시브 스킬의 최대 레벨을 구한다.
	public static int GetLimitLvPassive( eSKILL IneSkill, int InCurrentLv )
	{
		// A negative level is logged and treated as level 0, so the lowest row read is row 1.
		if( InCurrentLv < 0) {
			Debug.Log("this is bug---------------:" + InCurrentLv );
			InCurrentLv = 0;
		}
		// Levels of 14 and above all read row 15.
		if( InCurrentLv >= 14 ) {
						InCurrentLv = 14;
				}
		// All seven passive skills fall through to one shared row, so the limit depends on the
		// level alone; level 3 reads row 4.
		switch( IneSkill )
		{
		case eSKILL.PASSIVE_ATK_UP:  // 14
		case eSKILL.PASSIVE_CRITICAL_RATIO_UP:  // 14
		case eSKILL.PASSIVE_CRITICAL_DMG_UP:  // 14
		case eSKILL.PASSIVE_MOVE_SPEED_UP:  // 14
		case eSKILL.PASSIVE_HP_UP:  // 14
		case eSKILL.PASSIVE_ARMOR_UP:  // 14
		case eSKILL.PASSIVE_MP_UP:  // 14
			// w_psv_limit1
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1].w_psv_limit1;
		}
		// Any skill not listed above returns -1.
		return -1;
	}

	/// <summary>
	/// Returns w_limitLv from the row level + 5 × (block number − 1) + 1, with level held to 0..4.
	/// For example, SD_STUN at level 2 reads row 2 + 10 + 1 = 13, the third row of the third block.
	/// </summary>
	public static int GetLimitLvActive( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
			Debug.Log("this is bug---------------:" + InCurrentLv );
			InCurrentLv = 0;
		}
		// Capping at 4 keeps the row inside the skill's own five-row block; level 5 would
		// otherwise reach the next skill's first row.
		if( InCurrentLv >= 4 ) {
						InCurrentLv =4;
				}
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:  
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1].w_limitLv;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1].w_limitLv;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1].w_limitLv;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1].w_limitLv;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1].w_limitLv;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1].w_limitLv;		
		}


		// -1 marks a skill with no active block, such as any passive skill.
		return -1;
	}

	/// <summary>
	/// Maps an active-table row 1..30 to its position 1..5 within its skill's block by subtracting
	/// the block's start offset; row 8 gives 3. The getters index with level 0..4 plus one, so
	/// position = level + 1.
	/// </summary>
	static int GetCurrentSkillLv( int Index )
	{
		if( Index > 0 && Index <= 5 )
		{
			return Index;
		}
		if( Index > 5 && Index <= 10 )
		{
			return Index - 5;
		}
		if( Index > 10 && Index <= 15 )
		{
			return Index - 10;
		}
		if( Index > 15 && Index <= 20 )
		{
			return Index - 15;
		}
		if( Index > 20 && Index <= 25 )
		{
			return Index - 20;
		}
		if( Index > 25 && Index <= 30 )
		{
			return Index - 25;
		}
		// Rows outside 1..30, including 0 and negatives, are logged as errors and give 0.
		Debug.LogError("this is Bug");
		return 0;
		
	}

	/// <summary>
	/// Maps an active-table row to the skill whose five-row block holds it, using the same ranges
	/// as GetCurrentSkillLv; row 13 gives SD_STUN.
	/// </summary>
	static eSKILL GetSkillType( int Index )
	{
		if( Index > 0 && Index <= 5 )
		{
			return eSKILL.ACTIVE_SKILL_1_LAND_TREMOR;
		}
		if( Index > 5 && Index <= 10 )
		{
			return eSKILL.ACTIVE_SKILL_2_WHIRLWIND;
		}
		if( Index > 10 && Index <= 15 )
		{
			return eSKILL.ACTIVE_SKILL_3_SD_STUN;
		}
		if( Index > 15 && Index <= 20 )
		{
			return eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL;
		}
		if( Index > 20 && Index <= 25 )
		{
			return eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK;
		}
		if( Index > 25 && Index <= 30 )
		{
			return eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK;
		}
		// An out-of-range row is logged but still yields FURIOUS_ATTACK, so a caller cannot tell
		// it from rows 26..30.
		Debug.LogError("this is bug");
		return eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK;

	}


	/// <summary>
	/// Returns true as soon as one active row, other than a block's first row, is reached by the
	/// saved player level and has an in-block position at least the value saved for its skill. It
	/// returns false when the done flag is unset or no row qualifies.
	/// </summary>
	public static bool GetOpenSkillCheck()
	{
		// The warrior reads the unsuffixed key; any other player index replaces it with a key
		// suffixed by that index.
		bool isDone = TPlayerPrefs.GetBool("LvDone", false);

		if( DHGlobal.g_CurrentPlayerIndex != PLAYER.WARRIOR )
		{
			isDone = TPlayerPrefs.GetBool ("LvDone_" + (int)DHGlobal.g_CurrentPlayerIndex, false);
		}
		bool isGetSkill = false;
		if( isDone )
		{
			// The player level comes from the anti-cheat prefs store under a key suffixed by the
			// current player index.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredInt p_lv = 
				(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
			// Rows 1, 6, 11, 16, 21 and 26 are the first row of each skill's block and are
			// skipped, so only rows 2 to 30 are tested. Stopping at i <= 30 includes row 30.
			for( int i = 1 ; i <= 30 ; i ++ )
			{
				if( i == 1 ||i == 6 ||i == 11 ||i == 16 || i == 21||i == 26 )
				{
					continue;
				}

				// A row counts only when the saved player level reaches its w_limitLv; with p_lv
				// 20 and a row limit of 25 the row is skipped.
				if( (int)p_lv >=  DHGlobal.s_ScriptCSVPool.SkillActiveTable[ i ].w_limitLv )
				{
					int actve_skill_1 = 0;
					// The row is mapped back to its skill and its position 1..5 in that skill's
					// block; row 8 gives WHIRLWIND and 3.
					eSKILL type = GetSkillType( i  );
					int Lv = GetCurrentSkillLv( i );
					// Skills one to five read keys with no player suffix, so their values are
					// shared across players, while FURIOUS_ATTACK reads a key suffixed by the
					// current player index.
					switch( type )
					{
					case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill_1");
						break;
					case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill_2");
						break;
					case eSKILL.ACTIVE_SKILL_3_SD_STUN:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill_3");
						break;
					case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill_4");
						break;
					case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill_5");
						break;
					case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
						actve_skill_1 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("act_skill6_" + (int)DHGlobal.g_CurrentPlayerIndex);	
						break;
					}

					// For integers, Lv > saved − 1 equals Lv ≥ saved; for row 8 (Lv 3) a saved
					// value of 3 qualifies and 4 does not.
					if( Lv > actve_skill_1 - 1 )
					{
						isGetSkill = true;
						// This break sits outside the switch, so it ends the row loop at the first
						// match.
						break;
					}
				}
			}
		}

		return isGetSkill;
	}

	// 스킬의 Damage
	public static float GetDamage( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
			Debug.Log("this is bug---------------:" + InCurrentLv );
			InCurrentLv = 0;
		}
		if( InCurrentLv >= 4 ) {
						InCurrentLv = 4;
				}
		float Damage = 1.0f;
		// Rows follow the same level + block offset + 1 formula; FORWARD_ROLL at level 4 reads
		// w_damge from row 4 + 15 + 1 = 20, the last row of its block.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1 ].w_damge;
			return Damage;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1 ].w_damge;
			return Damage;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1 ].w_damge;
			return Damage;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1 ].w_damge;
			return Damage;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1 ].w_damge;
			return Damage;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			Damage = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1 ].w_damge;
			return Damage;
		}

		// -1.0 is returned for any skill not listed.
		return -1.0f;	
	}

	// 스킬의 쿨 타임
	public static int GetCoolTime( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		// Levels above 4 get level 4's cooldown.
		if( InCurrentLv >= 4 ) InCurrentLv = 4;
		int CoolTime = 5;
		// LAND_TREMOR at level 0 reads w_cool_time from row 1; WHIRLWIND at level 0 reads row 6.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1 ].w_cool_time;
			return CoolTime;
				
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1 ].w_cool_time;
			return CoolTime;
			
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1 ].w_cool_time;
			return CoolTime;
			
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1 ].w_cool_time;
			return CoolTime;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1 ].w_cool_time;
			return CoolTime;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			CoolTime = DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1 ].w_cool_time;
			return CoolTime;
		}
		return -1;
	}

	// 스킬의 MP 소모량
	public static float GetSpendMP( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0 ) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		if( InCurrentLv >= 4 )
				{
						InCurrentLv = 4;
				}
		// Returns the w_spend_mp column as float; GetMP reads the same column and rows as int.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1 ].w_spend_mp;
		}
		
		return -1.0f;	
	}

	// Passive 스킬 레벨업 하는데 필요한 보석
	public static int GetNeedGemPassive( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		// The cap here is 11, not 14, so only rows 1..12 are read; level 13 costs the same gems as
		// level 11.
		if( InCurrentLv >= 11 ) {
						InCurrentLv = 11;
				}
		// All seven passive skills share the w_psv_gem value of one row.
		switch( IneSkill )
		{
		case eSKILL.PASSIVE_ATK_UP:
		case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
		case eSKILL.PASSIVE_CRITICAL_DMG_UP:
		case eSKILL.PASSIVE_MOVE_SPEED_UP:
		case eSKILL.PASSIVE_HP_UP:
		case eSKILL.PASSIVE_ARMOR_UP:
		case eSKILL.PASSIVE_MP_UP:
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1].w_psv_gem;
		}
		return -1;
	}

	// Active 스킬 레벨업 하는데 필요한 보석
	public static int GetNeedGemActive( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		if( InCurrentLv >= 4 ) {
						InCurrentLv =4;
				}

		// COUNTER_ATTACK at level 1 reads w_gem_price from row 1 + 20 + 1 = 22.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1 ].w_gem_price;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1 ].w_gem_price;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1 ].w_gem_price;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1 ].w_gem_price;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1 ].w_gem_price;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1 ].w_gem_price;
		}
		return -1;
	}

	// 슼레 레벨업 하는데 필요한 G
	public static int GetNeedGoldPassive( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		// Same cap of 11 as the passive gem cost, so the gold cost stops changing after level 11.
		if( InCurrentLv >= 11 ) {
						InCurrentLv = 11;
				}
		// w_psv_gold is read from one row shared by all seven passive skills.
		switch( IneSkill )
		{
		case eSKILL.PASSIVE_ATK_UP:
		case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
		case eSKILL.PASSIVE_CRITICAL_DMG_UP:
		case eSKILL.PASSIVE_MOVE_SPEED_UP:
		case eSKILL.PASSIVE_HP_UP:
		case eSKILL.PASSIVE_ARMOR_UP:
		case eSKILL.PASSIVE_MP_UP:
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1].w_psv_gold;
		}
		return -1;
	}

	// 슼레 레벨업 하는데 필요한 G
	public static int GetNeedGoldActive( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		if( InCurrentLv >= 4 ) {
						InCurrentLv =4;
				}
		// A level of 7 is capped to 4, so FURIOUS_ATTACK reads w_gold_price from row 4 + 25 + 1 =
		// 30, the last active row.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv +1].w_gold_price;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1].w_gold_price;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1].w_gold_price;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1].w_gold_price;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1].w_gold_price;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1].w_gold_price;
		}
		return -1;
	}

	// 스킬의 MP
	public static int GetMP( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		if( InCurrentLv >= 4 )
				{
						InCurrentLv = 4;
				}
		
		// Row choice and column match GetSpendMP; only the int return type differs.
		switch( IneSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:	       
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 5 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_3_SD_STUN: 
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 10 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 15 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 20 + 1 ].w_spend_mp;
		case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
			return DHGlobal.s_ScriptCSVPool.SkillActiveTable[ InCurrentLv + 25 + 1 ].w_spend_mp;
		}
		return -1;
	}

	// 스킬의 상승값, 리사이턴 칼럼에도 있음 ( 리사이턴 칼럼은 일려진 비율이 보이기 위해 있음, 실제 상승비율은 패시브 칼럼이 더 정확함 )
	public static float GetAddRatio( eSKILL IneSkill, int InCurrentLv )
	{
		if( InCurrentLv < 0) {
						Debug.Log ("this is bug---------------:" + InCurrentLv);
						InCurrentLv = 0;
				}
		// Capped at 14 as in GetLimitLvPassive, so rows 1..15 are read.
		if( InCurrentLv >= 14 ) {
						InCurrentLv = 14;
				}
		// Unlike the other passive getters, each passive skill picks its own column of the shared
		// row; CRITICAL_DMG_UP at level 5 reads w_psv_criti_dmg from row 6.
		switch( IneSkill )
		{
		case eSKILL.PASSIVE_ATK_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_atkup;
		case eSKILL.PASSIVE_CRITICAL_DMG_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_criti_dmg;
		case eSKILL.PASSIVE_MOVE_SPEED_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_speedup;
		case eSKILL.PASSIVE_ARMOR_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_armor;
		case eSKILL.PASSIVE_CRITICAL_RATIO_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_criti_ratio;
		case eSKILL.PASSIVE_MP_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_mpup;
		case eSKILL.PASSIVE_HP_UP:  // 14
			return DHGlobal.s_ScriptCSVPool.SkillPassiveTable[ InCurrentLv + 1 ].w_psv_hpup;

		}
		// -1.0 is returned for any skill that is not one of the seven passives.
		return -1.0f;		
	}

}
