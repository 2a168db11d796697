/*
 * Computes the current player's combat stats and per-hit damage values, all through static
 * members. UpdateAbility adds up per-slot equipment values from TPlayerPrefs, the level row of
 * Female_ArcherInfoTable and passive-skill ratios into the static fields. It floors the results
 * and saves totals back under total_* keys, which the g_ getters read. PlayerDef and AtkEnemy read
 * fDef, fAtk and fAtkSpeed_100, and call UpdateAbility first when the stat is zero or below. They
 * roll a random defence ratio between the bounds that UpdateAbility sets from the chapter, and
 * they share fMinus with getMidDefenceRatio.
 */
using UnityEngine;
using System;

/// <summary>
/// All members are static, so every caller shares one set of stats, built for whichever player
/// DHGlobal.g_CurrentPlayerIndex named when UpdateAbility last ran.
/// </summary>
public class DHTheOtherPlayersInfo {

	/// <summary>
	/// Summed stats filled by UpdateAbility. fAtk, fDef and fHealth end up as whole numbers, and
	/// AtkEnemy and PlayerDef treat a value of zero or below as not yet computed.
	/// </summary>
	public static float fAtk = 0f;
	public static float fDef = 0f;
	public static float fHealth = 0f;
	public static float fGetBackHp = 0f;
	public static float fCriticalDamage = 0f;
	public static float fCriticalRatio = 0f;
	public static float fGetBackMP = 0f;
	public static float fIce = 0f;
	public static float fPoison = 0f;
	public static float fFire = 0f;
	public static float fPlayerMoveSpeed = 0f;
	
	/// <summary>
	/// Active skill levels, loaded from the act_skill1_ to act_skill4_ keys at the end of
	/// UpdateAbility and read by AtkEnemyBySkill. They stay 0 until UpdateAbility has run.
	/// </summary>
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill1_LandTremorLv = 0;	//땅지진
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill2_WhirlWindLv = 0;		//소용돌이
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill3_SD_StunLv   = 0;		//방패기절
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill4_Roll          = 0;		//앞구르기
	
	
	/// <summary>
	/// fCalculatePsv holds the passive attack bonus, fCalculateCrtiDmgPsv the floored
	/// critical-damage bonus and fCalculateCrtiMpPsv the flat MP bonus, each set by UpdateAbility.
	/// </summary>
	public static float	fCalculatePsv			= 0f;
	public static float fCalculateDefPsv		= 0f;
	public static float fCalculateHpPsv		= 0f;
	public static float fCalculateSpeedPsv	= 0f;
	public static float fCalculateCrtiRatioPsv= 0f;
	public static float fCalculateCrtiDmgPsv	= 0f;
	public static float fCalculateCrtiMpPsv	= 0f;

	/// <summary>
	/// Last results of AtkEnemy and PlayerDef, stored just before they return.
	/// </summary>
	public static float fWorkingAtk			= 0f;
	public static float fWorkingDef			= 0f;
	/// <summary>
	/// Cache for g_fGetHealth, refreshed from total_hp_ on each call.
	/// </summary>
	private static float fTotalHealth = 0f;
	
	
	//방어력
	public static float DEFENCE_RATIO_MIN = 0.06f;
	/// <summary>
	/// MID, lowered by fMinus, caps the retry range in getMidDefenceRatio and is not written by
	/// UpdateAbility. UpdateAbility resets MAX to 0.25 and moves MIN from 0.21 down to 0.06 as the
	/// chapter goes from 1 or below up to 4 or more.
	/// </summary>
	public static float DEFENCE_RATIO_MID = 0.13f;
	public static float DEFENCE_RATIO_MAX = 0.25f;



	/// <summary>
	/// Attack-speed bonus summed from the equipment *_atk_spd_ keys. fAtkSpeed_100 is 1 plus this
	/// bonus, capped at 1.5, and it scales every normal hit in AtkEnemy. It starts at 1, so
	/// AtkEnemy is unscaled before UpdateAbility runs.
	/// </summary>
	public static float  fAtkSpeedByParts = 0f;
	public static float  fMoveSpeed       = 0f;
	public static float  fAtkSpeed_100    = 1f;

	/// <summary>
	/// Equipment and passive move-speed parts, which UpdateAbility adds to the level table base to
	/// get fPlayerMoveSpeed.
	/// </summary>
	public static float fMoveSpeedByParts = 0f;
	public static float fMoveSpeedByPassive = 0f;
	/// <summary>
	/// Amount subtracted from DEFENCE_RATIO_MID in getMidDefenceRatio. PlayerDef and AtkEnemy reset
	/// it to 0 on entry and raise it before their retry loops.
	/// </summary>
	static float fMinus = 0f;
	
	/// <summary>
	/// Passes the value through unless it is negative, in which case 0.25 is used, so 0 stays 0.
	/// For example, -3 gives 0.25 and 7 gives 7.
	/// </summary>
	public static float fEnemyAtk(float InEnemyAtkAbility)
	{
		if(InEnemyAtkAbility < 0f)
		{
			InEnemyAtkAbility = 0.25f;
		}
		return InEnemyAtkAbility;
	}

	public static float getDefenceRatio()
	{
		// Draws from [MIN, MAX] and keeps three decimals by formatting and parsing the value back.
		// For example, 0.18764 becomes "0.188" and then 0.188.
		float thisFloat = UnityEngine.Random.Range( DEFENCE_RATIO_MIN, DEFENCE_RATIO_MAX );
		string rg_Float = string.Format("{0:F3}", thisFloat);
		thisFloat = float.Parse( rg_Float );
		
		return thisFloat;
	}
	
	public static float getMidDefenceRatio()
	{
		// The upper bound shrinks by fMinus but never goes below MIN. With MIN 0.21 and fMinus
		// 0.01, the cap of 0.12 is raised to 0.21, so Range(0.21, 0.21) always gives 0.21. With
		// MIN 0.06 and fMinus 0.03, the draw is from [0.06, 0.10].
		float fDEFENCE_RATIO_MID = DEFENCE_RATIO_MID - fMinus;
		if(DEFENCE_RATIO_MIN > fDEFENCE_RATIO_MID )
		{
			fDEFENCE_RATIO_MID = DEFENCE_RATIO_MIN;
		}
		
		// Same three-decimal rounding as getDefenceRatio.
		float thisFloat = UnityEngine.Random.Range( DEFENCE_RATIO_MIN, fDEFENCE_RATIO_MID );
		string rg_Float = string.Format("{0:F3}", thisFloat);
		thisFloat = float.Parse( rg_Float );
		return thisFloat;
	}
	
	/// <summary>
	/// Returns the damage the player takes from an enemy attack value after the player's defence,
	/// and stores it in fWorkingDef. A random share of fDef, the block, is subtracted from the
	/// attack. In PVP_BATTLE only a tenth of the block counts and the result is halved. A result of
	/// zero or below leads to retries, a 10% raise and a health-based floor. A joined pet then cuts
	/// the result by its DefUpToPlayer percent.
	/// </summary>
	public static float PlayerDef(float InenemyAtakAblity = 1, bool InThisis_AI = false)
	{
		fMinus = 0f;

		float fPlayerDef = 0f;
		float fEnemyAtakAblity = InenemyAtakAblity;
		float fCurrentBlock = 0f;
		
		// An fDef of zero or below means the stats are not computed yet, so UpdateAbility fills
		// them before the block is rolled.
		if( fDef <= 0 ) 
		{
			//방어력이 없을때 
			UpdateAbility( DHGlobal.g_CurrentPlayerIndex );
		}
		
		// Worked example with fDef 100 and ratio 0.2 (block 20) against an attack of 50. The plain
		// case gives 50-20=30. With g_bCheckDef10Up the block grows by 10%, giving 50-22=28. PVP
		// gives (50-2)*0.5=24, or (50-4)*0.5=23 with the flag, because the flag doubles the tenth.
		fCurrentBlock = fDef * getDefenceRatio();
		if(SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
		{
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
			{
				fPlayerDef = (fEnemyAtakAblity - ((fCurrentBlock * 0.1f) + (fCurrentBlock * 0.1f))) * 0.5f;
			}
			else
			{
				fPlayerDef = fEnemyAtakAblity - (fCurrentBlock + (fCurrentBlock * 0.1f));
			}
		}
		else
		{
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
			{
				fPlayerDef = (fEnemyAtakAblity - (fCurrentBlock * 0.1f)) * 0.5f;
			}
			else
			{
				fPlayerDef = fEnemyAtakAblity - (fCurrentBlock);
			}
		}
		
		// The hit was fully blocked, so this retries up to six times with a ratio from the
		// narrower mid range and stops at the first positive result.
		if(fPlayerDef <= 0f)
		{

			fMinus = 0.01f;
			for(int i = 0; i < 6; i++)
			{
				// Same four-way formula as above, using the mid-range block.
				fCurrentBlock = fDef * getMidDefenceRatio();
				if(SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
				{
					if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
					{
						fPlayerDef = (fEnemyAtakAblity - ((fCurrentBlock * 0.1f) + (fCurrentBlock * 0.1f))) * 0.5f;
					}
					else
					{
						fPlayerDef = fEnemyAtakAblity - (fCurrentBlock + (fCurrentBlock * 0.1f));
					}
				}
				else
				{
					if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE)
					{
						fPlayerDef = (fEnemyAtakAblity - (fCurrentBlock * 0.1f)) * 0.5f;
					}
					else
					{
						fPlayerDef = fEnemyAtakAblity - (fCurrentBlock);
					}
				}
				
				if( fPlayerDef >  0f)
				{
					break;
				}
				fMinus = 0.01f;
			}
			
			// Every result that went through the retry branch gets 10% more, whether positive or
			// not. If it is still zero or below, fHealth*0.003 is used; for example, 1000 health
			// gives 3.
			fPlayerDef = fPlayerDef + (fPlayerDef * 0.1f);
			if(fPlayerDef <= 0)
			{
				fPlayerDef = fHealth * 0.003f;
			}
		}
		
		// Pet defence bonus in percent: 30 damage with DefUpToPlayer 10 becomes 30-3=27.
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			fPlayerDef = fPlayerDef - ( (fPlayerDef * 0.01f) * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer);
		}
		fWorkingDef = fPlayerDef;
		return fPlayerDef;
		
	}

	/// <summary>
	/// Returns the damage the player deals to an enemy with the given defence, and stores it in
	/// fWorkingAtk. The block is a random ratio times InEnemyDefAbility; it is subtracted from fAtk
	/// and the result is scaled by fAtkSpeed_100. For example, fAtk 100, defence 200 and ratio 0.2
	/// give (100-40)*1.0=60.
	/// </summary>
	public static float AtkEnemy(float InEnemyDefAbility = 1)
	{
		fMinus = 0f;
		
		float fEnemyAtak = 1f;
		
		if( fAtk <= 0f ) 
		{
			//공격력 어빌리티가 0일 때. 
			UpdateAbility(DHGlobal.g_CurrentPlayerIndex);
		}
		
		float fCurrentBlock = getDefenceRatio() * InEnemyDefAbility;
		fEnemyAtak = fAtk - fCurrentBlock;
		fEnemyAtak = fAtkSpeed_100 * fEnemyAtak;
		
		// Fully blocked: this retries with the mid range and raises fMinus by 0.01 after each
		// failed try (from 0.01 up to 0.06), so the cap on the ratio falls each time. After the
		// loop, fHealth*0.003 is the floor.
		if( fEnemyAtak <= 0f )
		{
			fEnemyAtak = 1f;
			float fCurrentBlockMid = 0;
			
			fMinus = 0.01f;
			for(int i = 0; i < 6; i++)
			{
				fCurrentBlockMid = getMidDefenceRatio() * InEnemyDefAbility;
				fEnemyAtak = fAtk - fCurrentBlockMid;
				fEnemyAtak = fAtkSpeed_100 * fEnemyAtak;
				
				if( fEnemyAtak >  0f)
				{
					break;
				}
				fMinus += 0.01f;
				Debug.Log("fMinus>>>>" + fMinus);
			}
			
			if( fEnemyAtak <= 0f )
			{
				fEnemyAtak = 1f;
				fEnemyAtak = fHealth * 0.003f;
			}
		}

		// The bonuses stack by multiplication in this order. 60 with the 10Up flag becomes 66, the
		// rider makes it 82.5, and a pet with AtkUpToPlayer 10 makes it 90.75.
		if(SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up )
		{
			fEnemyAtak = fEnemyAtak + (fEnemyAtak *0.1f);
			Debug.Log("공격력 증가 :"+ fEnemyAtak);
		}
		
		if( SingltonBase<DHGlobal>.Instance.g_bRiderOn )
		{
			fEnemyAtak = fEnemyAtak + (fEnemyAtak *0.25f);
		}
		
		if( SingltonBase<DHGlobal>.Instance.g_bPetJoin )
		{
			fEnemyAtak = fEnemyAtak + (fEnemyAtak *(0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer));
		}
		
		fWorkingAtk = fEnemyAtak;
		return fEnemyAtak;
		
	}  
	
	/// <summary>
	/// Reads the total saved by UpdateAbility rather than fHealth, adds the pet's HPUpToPlayer
	/// percent and truncates. For example, 1000 with 5 gives 1050. It returns 0 when no total has
	/// been saved yet.
	/// </summary>
	public static int g_fGetHealth()
	{	
		fTotalHealth = TPlayerPrefs.GetFloat("total_hp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		if ( SingltonBase<DHGlobal>.Instance.g_bPetJoin )
		{
			fTotalHealth = TPlayerPrefs.GetFloat("total_hp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + (TPlayerPrefs.GetFloat("total_hp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) * ( 0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].HPUpToPlayer));
		}
		
		return ((int)fTotalHealth);
	}
	/// <summary>
	/// Saved attack total plus the pet's AtkUpToPlayer percent, not truncated. For example, 200
	/// with 10 gives 220.
	/// </summary>
	public static float g_gfGetAtk()
	{
		float fTotalAtk = TPlayerPrefs.GetFloat("total_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		
		if ( SingltonBase<DHGlobal>.Instance.g_bPetJoin )
		{
			fTotalAtk = TPlayerPrefs.GetFloat("total_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + (TPlayerPrefs.GetFloat("total_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) * ( 0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer));
		}
		
		return fTotalAtk;
	}
	
	/// <summary>
	/// Same as g_gfGetAtk, using total_def_ and DefUpToPlayer.
	/// </summary>
	public static float g_gfGetDef()
	{
		float fTotalAtk = TPlayerPrefs.GetFloat("total_def_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		
		if ( SingltonBase<DHGlobal>.Instance.g_bPetJoin )
		{
			fTotalAtk = TPlayerPrefs.GetFloat("total_def_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + (TPlayerPrefs.GetFloat("total_def_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) * ( 0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer));
		}
		
		return fTotalAtk;
	}
	
	//스킬 데미지 PVP 캐릭터공격
	public static float AtkPVPBySkill(float InPlayerDemage, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		// The skill ratio is used as a percent of InPlayerDemage and is capped per skill at 30,
		// 25, 15 and 5, with levels taken from PVPCharacterInfo. Any other hit type keeps ratio 1,
		// which gives 1% of the damage.
		float fEnemyAtak = 1f;
		float fCurrentSkillRatio = 1f;
		
		switch(Inhit_type)
		{
		case HIT_TYPE.eUSE_TREMOR_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, PVPCharacterInfo.PVPskill1_LandTremorLv);
			if(fCurrentSkillRatio > 30f) { fCurrentSkillRatio = 30f; }
			break;
		case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, PVPCharacterInfo.PVPskill2_WhirlWindLv);
			if(fCurrentSkillRatio > 25f) { fCurrentSkillRatio = 25f; }
			break;
		case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, PVPCharacterInfo.PVPskill3_SD_StunLv);
			if(fCurrentSkillRatio > 15f) { fCurrentSkillRatio = 15f; }
			break; 
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, PVPCharacterInfo.PVPskill4_Roll);
			if(fCurrentSkillRatio > 5f) { fCurrentSkillRatio = 5f; }
			break;
		}
		
		
		// For example, 200 damage with a tremor ratio of 40, capped to 30, gives 60, and then 66
		// with the 10Up flag. Zero or negative results become 1 before the bonus.
		fEnemyAtak = InPlayerDemage * fCurrentSkillRatio * 0.01f;
		
		if(fEnemyAtak <= 0)
		{
			fEnemyAtak = 1f;
		}
		
		if(SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up )
		{
			fEnemyAtak += fEnemyAtak * 0.1f;
		}
		return fEnemyAtak;
	}

	/// <summary>
	/// Same as AtkPVPBySkill but uses this class's skill levels, which are 0 until UpdateAbility
	/// has loaded them. No rider or pet bonus applies here.
	/// </summary>
	public static float AtkEnemyBySkill(float InPlayerDemage, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		float fPlayerAtak = 1f;
		float fCurrentSkillRatio = 1f;
		
		switch(Inhit_type)
		{
		case HIT_TYPE.eUSE_TREMOR_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, skill1_LandTremorLv);
			if(fCurrentSkillRatio > 30f) { fCurrentSkillRatio = 30f; }
			break;
		case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, skill2_WhirlWindLv);
			if(fCurrentSkillRatio > 25f) { fCurrentSkillRatio = 25f; }
			break;
		case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, skill3_SD_StunLv);
			if(fCurrentSkillRatio > 15f) { fCurrentSkillRatio = 15f; }
			break; 
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			fCurrentSkillRatio = DHSkill_FemaleArcher.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, skill4_Roll);
			if(fCurrentSkillRatio > 5f) { fCurrentSkillRatio = 5f; }
			break;
		}
		
		
		fPlayerAtak = InPlayerDemage * fCurrentSkillRatio * 0.01f;
		
		if(fPlayerAtak <= 0)
		{
			fPlayerAtak = 1f;
		}
		
		if(SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up )
		{
			fPlayerAtak += fPlayerAtak * 0.1f;
		}
		
		return fPlayerAtak;
	}

	/// <summary>
	/// Rebuilds every stat of the player at DHGlobal.g_CurrentPlayerIndex from saved prefs and the
	/// level table, then saves the totals. The chapter sets the defence-ratio floor before anything
	/// else is done.
	/// </summary>
	public static void UpdateAbility( PLAYER InPlayer = PLAYER.WARRIOR, bool bState = true )
	{
		int nPlayerChar = (int)DHGlobal.g_CurrentPlayerIndex;
		int nChap = TPlayerPrefs.GetInt("cur_chap_normal_" + nPlayerChar, 0);
		// Chapter 1 or below, including an unsaved 0, gives MIN 0.21; chapter 2 gives 0.16,
		// chapter 3 gives 0.11, and 4 or more gives 0.06. MAX is 0.25 in every case.
		if( nChap <= 1 )
		{
			DEFENCE_RATIO_MIN = 0.21f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if( nChap == 2 )
		{
			DEFENCE_RATIO_MIN = 0.16f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if( nChap == 3 )
		{
			DEFENCE_RATIO_MIN = 0.11f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if( nChap >= 4 )
		{
			DEFENCE_RATIO_MIN = 0.06f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		
		int p_level = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt( "p_lv_" + nPlayerChar );
		// A level of 0 or below is raised to 1 and saved, so the table lookups below never use row
		// 0.
		if( p_level <= 0 ){ p_level = 1; CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt( "p_lv_" + nPlayerChar, 1);}
		
		float fATK_PSV = 0f;
		float fSPD_PSV = 0f;
		float fCRI_RATIO_PSV = 0f;
		float fCRI_DMG_PSV = 0f;
		float fMP_PSV = 0f;
		float fHP_PSV = 0f;
		float fDEF_PSV = 0f;
		
		// Passive skills count only once learned. A saved level of 1 reads index 0 of GetAddRatio,
		// and level 3 reads index 2.
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt( "psv_atklv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0)
		{
			fATK_PSV = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_ATK_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_atklv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) - 1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt( "psv_cri_ratio_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0 )
		{
			fCRI_RATIO_PSV = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_CRITICAL_RATIO_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_cri_ratio_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) -1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt( "psv_cri_dmg_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0 )
		{
			fCRI_DMG_PSV = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_CRITICAL_DMG_UP,CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_cri_dmg_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) - 1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_mp_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0)
		{
			fMP_PSV  = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_MP_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_mp_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) -1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_spd_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0)
		{
			fSPD_PSV = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_MOVE_SPEED_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_spd_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) -1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_hpup_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0)
		{
			fHP_PSV  = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_HP_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_hpup_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) -1);
		}
		if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_armor_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) > 0)
		{
			fDEF_PSV  = DHSkill_FemaleArcher.GetAddRatio(eSKILL.PASSIVE_ARMOR_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_armor_lv_" + (int)(DHGlobal.g_CurrentPlayerIndex)) -1);
		}
		
		// The attack passive is a percent of the wp_atk value only. For example, wp_atk 50 with 10
		// gives 5, which is added to the sum below.
		fCalculatePsv = TPlayerPrefs.GetFloat("wp_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) * ( fATK_PSV / 100 );
		
		
		// Attack adds up every slot's value whether or not the slot holds an item, plus the
		// per-player grey helmet value, the grey *_w_gy keys that carry no player index, and the
		// table base for the level.
		fAtk  = TPlayerPrefs.GetFloat("hm_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					fCalculatePsv+
					TPlayerPrefs.GetFloat("pt_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("wg_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								//grey
										TPlayerPrefs.GetFloat("hm_atk_gy_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
										TPlayerPrefs.GetFloat("sh_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("wp_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("pt_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("nk_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("sd_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("rg_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("ft_atk_w_gy", 0f) +
										TPlayerPrefs.GetFloat("wg_atk_w_gy", 0f) +
									DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fAtk;
		Debug.Log("===================fDef====================");
		Debug.Log("===================wp_atk_====================" + TPlayerPrefs.GetFloat("wp_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f));
		Debug.Log("===================sh_atk_====================" + TPlayerPrefs.GetFloat("sh_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f));
		Debug.Log("===================wp_atk_====================" + TPlayerPrefs.GetFloat("wp_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f));

		float fhd_def      = 0f;
		float fsh_def      = 0f;
		float fpt_def      = 0f;
		float fnk_def      = 0f;
		float frg_def      = 0f;
		float fft_def      = 0f;
		float fbow_def     = 0f;
		float fwp_def      = 0f;
		float fwg_def      = 0f;
		

		//전신장비 방어력 합
		if( TPlayerPrefs.GetInt("hm_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			// Defence counts a slot only when its *_index_ key is above 0, and then adds that
			// slot's grey value too.
			fhd_def  = TPlayerPrefs.GetFloat("hm_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("hm_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("sh_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fsh_def  = TPlayerPrefs.GetFloat("sh_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("sh_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("wp_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fwp_def  = TPlayerPrefs.GetFloat("wp_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("wp_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("pt_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fpt_def  = TPlayerPrefs.GetFloat("pt_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0) + TPlayerPrefs.GetFloat("pt_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("nk_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fnk_def  = TPlayerPrefs.GetFloat("nk_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("nk_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("rg_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			frg_def  = TPlayerPrefs.GetFloat("rg_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("rg_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("bow_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fbow_def = TPlayerPrefs.GetFloat("bow_def_"   + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("bow_def_gy_"   + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("ft_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fft_def  = TPlayerPrefs.GetFloat("ft_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("ft_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
		if( TPlayerPrefs.GetInt("wg_index_" + (int)(DHGlobal.g_CurrentPlayerIndex),0) > 0 )
		{
			fwg_def  = TPlayerPrefs.GetFloat("wg_def_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f) + TPlayerPrefs.GetFloat("wg_def_gy_"    + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		}
	
		// The base defence from the level row joins the slot sums before the passive percent is
		// applied.
		fDef = fhd_def +fsh_def + fwp_def+
			fpt_def + fnk_def + frg_def + fbow_def + fft_def + fwg_def+
					DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fDef;
		
		Debug.Log("===================fDef====================");
		Debug.Log("===================fhd_def====================" + fhd_def);
		Debug.Log("===================fsh_def====================" + fsh_def);
		Debug.Log("===================fwp_def====================" + fwp_def);
		Debug.Log("===================fnk_def====================" + fnk_def);
		Debug.Log("===================frg_def====================" + frg_def);
		Debug.Log("===================fft_def====================" + fft_def);
		Debug.Log("===================fwg_def====================" + fwg_def);
		// The defence passive is a percent of the whole. For example, 105.7 with 10 becomes
		// 116.27, which GetDot2 floors to 116.
		fDef += fDef * (fDEF_PSV / 100);
		
		fDef = GetDot2(fDef); 
		
		
		fHealth = TPlayerPrefs.GetFloat("hm_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("wg_hpadd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fHP;
		
		// Health follows the same percent-then-floor path: 980 with 5 gives 1029.
		fHealth = fHealth + fHealth * ( fHP_PSV / 100 );
		fHealth = GetDot2(fHealth);
		
		// Recovery adds up slot values and the table base, with no passive.
		fGetBackHp   = TPlayerPrefs.GetFloat("hm_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_getbackhp_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fGetBackHP;
		
		
		fCriticalDamage = TPlayerPrefs.GetFloat("hm_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_cri_dmg_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fCritiDmg;
		// The critical-damage passive part is floored on its own before it is added. For example,
		// 37 with 10 gives 3.7, floored to 3, for a total of 40.
		fCalculateCrtiDmgPsv = fCriticalDamage * (fCRI_DMG_PSV/100);
		fCalculateCrtiDmgPsv = GetDot2(fCalculateCrtiDmgPsv);
		fCriticalDamage = fCriticalDamage + fCalculateCrtiDmgPsv;
		
		if( DHCharacterInfo.fCriticalDamage <= 0 )
		{
			DHCharacterInfo.fCriticalDamage = 0.1f;
		}
		fCriticalRatio  = TPlayerPrefs.GetFloat("hm_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_cri_ratio_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fCritiRatio;
		
		// The crit-ratio passive is added as a flat amount, not as a percent.
		fCriticalRatio += fCRI_RATIO_PSV;
		
		
		// MP recovery is the table base plus the flat MP passive; equipment does not feed into it.
		fGetBackMP      = DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fGetBackMP;
		
		fCalculateCrtiMpPsv = fMP_PSV;
		fGetBackMP += fCalculateCrtiMpPsv ;
		
		fMoveSpeedByParts = TPlayerPrefs.GetFloat("hm_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_mv_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		float fMoveSpeed = DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[(int)p_level].fMoveSpeed ;
		
		fMoveSpeedByPassive = fSPD_PSV;
		// Table base plus parts plus passive, capped at 8.0.
		fPlayerMoveSpeed = fMoveSpeed + fMoveSpeedByParts + fMoveSpeedByPassive;
		if( fPlayerMoveSpeed > 8.0f )
		{
			fPlayerMoveSpeed = 8.0f;
		}
		
		
		fAtkSpeedByParts = TPlayerPrefs.GetFloat("hm_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
			TPlayerPrefs.GetFloat("sh_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
				TPlayerPrefs.GetFloat("wp_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
					TPlayerPrefs.GetFloat("pt_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
						TPlayerPrefs.GetFloat("nk_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
							TPlayerPrefs.GetFloat("rg_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
								TPlayerPrefs.GetFloat("bow_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f) +
									TPlayerPrefs.GetFloat("ft_atk_spd_" + (int)(DHGlobal.g_CurrentPlayerIndex),0f);
		float fAtkSpeed = 0.9f;
		
		
		// 0.9 plus 0.1 makes a base of 1, so parts of 0.3 give 1.3, and any parts total above 0.5
		// is capped at 1.5.
		fAtkSpeed_100 = fAtkSpeed + 0.1f + fAtkSpeedByParts;
		if(fAtkSpeed_100 > 1.5f )
		{
			fAtkSpeed_100 = 1.5f;
		}
		
		// The cast truncates toward zero, so 116.9 becomes 116 and the saved totals are whole
		// numbers.
		int atkTranseFloat = (int)fAtk;
		fAtk = atkTranseFloat;
		
		int defTranseFloat = (int)fDef;
		fDef = defTranseFloat;
		
		
		int hpTranseFloat = (int)fHealth;
		fHealth = hpTranseFloat;
		
		
		// g_fGetHealth, g_gfGetAtk and g_gfGetDef read these keys back, so their values stay
		// behind until this runs.
		TPlayerPrefs.SetFloat( "total_atk_" + (int)(DHGlobal.g_CurrentPlayerIndex), fAtk );
		TPlayerPrefs.SetFloat( "total_def_" + (int)(DHGlobal.g_CurrentPlayerIndex), fDef );
		TPlayerPrefs.SetFloat( "total_hp_"  + (int)(DHGlobal.g_CurrentPlayerIndex), fHealth );
		TPlayerPrefs.SetFloat( "total_getbackhp_"  + (int)(DHGlobal.g_CurrentPlayerIndex), fGetBackHp );
		TPlayerPrefs.SetFloat( "total_cri_dmg_"    + (int)(DHGlobal.g_CurrentPlayerIndex), fCriticalDamage );
		TPlayerPrefs.SetFloat( "total_cri_ratio_"  + (int)(DHGlobal.g_CurrentPlayerIndex), fCriticalRatio );
		TPlayerPrefs.SetFloat( "total_getbackmp_"  + (int)(DHGlobal.g_CurrentPlayerIndex), fGetBackMP );
		//추가적으로 캐릭터 스킬 레벨도 불러오겠음	
		skill1_LandTremorLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill1_" + (int)(DHGlobal.g_CurrentPlayerIndex));
		skill2_WhirlWindLv  = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill2_" + (int)(DHGlobal.g_CurrentPlayerIndex));
		skill3_SD_StunLv    = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill3_" + (int)(DHGlobal.g_CurrentPlayerIndex));
		skill4_Roll         = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill4_" + (int)(DHGlobal.g_CurrentPlayerIndex));
	}
	
	
	
	// hm("투구"), sh("갑옷"), wp("무기"), pt("벨트"), nk("목걸이"), sd("방패, 보조무기, 초보장비류"), rg("반지"), bow("각궁"), ft("신발");
	public static void Calculate_Armor( int slotNumber, bool Attached)
	{
	}
	
	public static void Calculate_Helmet( int slotNumber, bool Attached)
	{
	}
	public static void Calculate_Neclare( int slotNumber, bool Attached)
	{
	}
	public static void Calculate_Ring( int slotNumber, bool Attached)
	{
	}
	public static void Calculate_Shoulder( int slotNumber, bool Attached)
	{
	}
	public static void Calculate_WP( int slotNumber, bool Attached)
	{
	}
	
	/// <summary>
	/// Rounds down to a whole number with Mathf.Floor: 12.9 gives 12 and -1.5 gives -2.
	/// </summary>
	static float GetDot2(float InValue)
	{
		float rg_Float2 = UnityEngine.Mathf.Floor( InValue );
		
		return rg_Float2;
	}
}
