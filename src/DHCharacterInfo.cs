/*
 * Computes the warrior's combat stats, keeps them in static fields, and turns them into per-hit
 * damage numbers. UpdateAbility reads several inputs: the current chapter, the player level, the
 * passive-skill levels and the per-part values kept in TPlayerPrefs. It adds these to the level's
 * row of WarriorInfoTable, writes the results to the static fields and saves the totals under the
 * W_Total keys. PlayerDef and AtkEnemy draw a random defence ratio from the range UpdateAbility
 * set, apply game-mode, buff, rider and pet modifiers, and leave the result in fWorkingDef or
 * fWorkingAtk. Both call UpdateAbility when fDef or fAtk is zero or below, and the skill-damage
 * methods read skill levels loaded at the end of UpdateAbility, so UpdateAbility should run before
 * combat.
 */
using UnityEngine;

public class DHCharacterInfo
{

    #region 배틀 인포 
    /// <summary>
    /// Holds the result of the most recent AtkEnemy call after every buff; it changes only when
    /// AtkEnemy runs again.
    /// </summary>
    public static float fWorkingAtk = 0.0f; // 공격력
    /// <summary>
    /// Holds the result of the most recent PlayerDef call, that is the damage one hit deals after
    /// defence and pet reduction, not the defence stat itself.
    /// </summary>
    public static float fWorkingDef = 0.0f; // 방어력
    //
    public static float fAtk = 0.0f;
    /// <summary>
    /// Defence total from UpdateAbility, floored and truncated to a whole number; PlayerDef treats
    /// zero or less as stats not yet computed.
    /// </summary>
    public static float fDef = 0.0f;
    /// <summary>
    /// Whole-number health total from UpdateAbility; PlayerDef and AtkEnemy also use 0.3% of it as
    /// fallback damage when every retry stays at zero or below.
    /// </summary>
    public static float fHealth = 0.0f;
    /// <summary>
    /// Scratch value for g_fGetHealth, overwritten from the stored W_TotalHealth on every call.
    /// </summary>
    static private float fTotalHealth;
    public static float fGetBackHp = 0.0f;
    public static float fCriticalDamage = 0.0f;
    public static float fCriticalRatio = 0.0f;
    public static float fGetBackMP = 0.0f;     // MP 회복 확률..흑.
    public static float fIce = 0.0f;
    public static float fPoison = 0.0f;
    public static float fFire = 0.0f;
    public static float fPlayerMoveSpeed = 0.0f; // 캐릭터 이동 속도
    /// <summary>
    /// Active-skill levels read from ObscuredPrefs at the end of UpdateAbility and passed by
    /// AtkEnemyBySkill to DHSkill.GetDamage, so they stay 0 until UpdateAbility has run.
    /// </summary>
    static private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill1_LandTremorLv = 0;
    static private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill2_WhirlWindLv = 0;
    static private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill3_SD_StunLv = 0;
    static private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt skill4_Roll = 0;

    // 패시브 스킬 계산용.
    public static float fCalculatePsv = 0.0f;
    public static float fCalculateDefPsv = 0.0f;
    public static float fCalculateHpPsv = 0.0f;
    public static float fCalculateSpeedPsv = 0.0f;
    public static float fCalculateCrtiRatioPsv = 0.0f;
    public static float fCalculateCrtiDmgPsv = 0.0f;
    public static float fCalculateCrtiMpPsv = 0.0f; // Mp 회복율..흑

    /// <summary>
    /// Bounds for getDefenceRatio. UpdateAbility and FemaleArcher_UpdateAbility overwrite MIN by
    /// chapter, from 0.21 down to 0.06, and reset MAX to 0.25. MID is only read, as the starting
    /// cap of getMidDefenceRatio.
    /// </summary>
    public static float DEFENCE_RATIO_MIN = 0.06f;// 6퍼센트
    public static float DEFENCE_RATIO_MID = 0.13f;//중위권 
    public static float DEFENCE_RATIO_MAX = 0.25f;// 25퍼센트; 
    public static float fAtkSpeedByParts = 0.0f;// 몸체별 공격속도;0.9기준.
    public static float fMoveSpeed = 0.0f;
    /// <summary>
    /// Multiplier on AtkEnemy's base damage; UpdateAbility sets it to 1.0 plus the parts'
    /// attack-speed sum, capped at 1.5, and until then it is 1.0.
    /// </summary>
    public static float fAtkSpeed_100 = 1.0f; // 공격속도<백분율> 최고 150% 
    public static float fMoveSpeedByParts = 0.0f; // 몸체별 이동 속도
    public static float fMoveSpeedByPassive = 0.0f; // 패시브 스킬로 얻은 이동 속도
    #endregion
    public static float fEnemyAtk(float InEnemyAtkAbility)
    {
        // Non-negative values, including 0, pass through unchanged; any negative value becomes
        // 0.25, so -3 returns 0.25.
        if (InEnemyAtkAbility < 0) InEnemyAtkAbility = 0.25f;
        return InEnemyAtkAbility;
    }
    #region 방어력/공격력 - 
    /// <summary>
    /// Shared between the attack/defence methods and getMidDefenceRatio: it lowers MID's cap for
    /// the retry draws. PlayerDef and AtkEnemy reset it to 0 on entry, so each call starts fresh.
    /// </summary>
    static private float fMinus = 0.0f; // 마이너스되면 fMinus의 값을 높여준다.
    /// <summary>
    /// 방어율을 MIN ~ MAX 사이에서 랜덤으로 얻음.
    /// </summary>
    /// <returns></returns>
    public static float getDefenceRatio()
    {

        // Unity's float Random.Range includes both ends, so any value from MIN to MAX can come
        // back, for example 0.06 to 0.25 from chapter 4 on.
        float fRange = Random.Range(DEFENCE_RATIO_MIN, DEFENCE_RATIO_MAX);


        // Formatting with F3 and parsing back rounds the draw to three decimals, so 0.12345
        // becomes 0.123.
        string fRetVal = string.Format("{0:F3}", fRange);
        fRange = float.Parse(fRetVal);

        return fRange;
    }
    public static float getMidDefenceRatio()
    {

        // With fMinus at 0.01 the cap is 0.12. If MIN is higher, such as the 0.21 of chapter 1,
        // the cap is raised to MIN and the draw collapses to exactly MIN, so the retries never go
        // below MIN.
        float fValue = DEFENCE_RATIO_MID - fMinus;

        if (DEFENCE_RATIO_MIN > fValue)
        {
            fValue = DEFENCE_RATIO_MIN;
        }
        float fRange = Random.Range(DEFENCE_RATIO_MIN, fValue);

        string fRetVal = string.Format("{0:F3}", fRange);
        fRange = float.Parse(fRetVal);

        return fRange;
    }
    /// <summary>
    /// Turns an incoming hit value into damage taken by subtracting a random share of fDef, plus
    /// 10% more of that share when the defence buff flag is set. In PvP only 10% of the share (20%
    /// with the buff) is subtracted and the rest is halved. With fDef 100, ratio 0.2 and a hit of
    /// 50: normal 30, buffed 28, PvP (50-2)*0.5=24, PvP buffed 23.
    /// </summary>
    public static float PlayerDef(float InenemyAtakAblity = 1, bool InThisis_AI = false)
    {
        fMinus = 0.0f;
        float fRet = 0.0f;
        float fenemyAbility = InenemyAtakAblity;
        // UpdateAbility here also resets the ratio range for the current chapter before the draw
        // below.
        if (fDef <= 0)
        {
            UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
        }

        float fDef_Ability_ratio = (fDef) * getDefenceRatio();

        if (SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE) fRet = (fenemyAbility - ((fDef_Ability_ratio * 0.1f) + (fDef_Ability_ratio * 0.1f))) * 0.5f;
            else fRet = fenemyAbility - (fDef_Ability_ratio + (fDef_Ability_ratio * 0.1f));
        }
        else
        {
            if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE) fRet = (fenemyAbility - (fDef_Ability_ratio * 0.1f)) * 0.5f;
            else fRet = fenemyAbility - fDef_Ability_ratio;
        }

        // Retries up to six times with draws from the lower mid range and stops at the first
        // positive result; the last try is kept even if it is still zero or below.
        if (fRet <= 0)// 중위권 방어율로 재측정한다.
        {
            fMinus = 0.01f;// 1% 씩 마이너스.
            for (int i = 0; i < 6; i++)
            {
                fDef_Ability_ratio = (fDef) * getMidDefenceRatio();

                if (SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
                {
                    // Same as the first PvP branch, which halves the whole difference.
                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE) fRet = (fenemyAbility - ((fDef_Ability_ratio * 0.1f) + (fDef_Ability_ratio * 0.1f))) * 0.5f;
                    else fRet = fenemyAbility - (fDef_Ability_ratio + (fDef_Ability_ratio * 0.1f));
                }
                else
                {
                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP_BATTLE) fRet = (fenemyAbility - (fDef_Ability_ratio * 0.1f)) * 0.5f;
                    else fRet = fenemyAbility - fDef_Ability_ratio;
                }

                if (fRet > 0) break;
                fMinus = 0.01f;
            }
            // The 10% increase applies to whatever the retries left, so 20 becomes 22, while a
            // value still negative only grows more negative and is caught by the check below.
            fRet = fRet + (fRet * 0.1f); // 뎀지 10% 증가.
            if (fRet <= 0)
            {
                // Fallback damage is 0.3% of the player's own health, so 1000 health gives 3.
                fRet = fHealth * 0.003f;
            }
        }

        // 펫 올렸을때, 방어력 1%씩 뎀지 감소.
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) fRet = fRet - ((fRet * 0.01f) * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer);

        // The pet step above takes DefUpToPlayer percent off the damage, so 30 with a value of 5
        // becomes 28.5.
        fWorkingDef = fRet; // 내부적으로 공격력 및 방어력을 참조하기 위해 만듬. fWorkingAtk equals fAtk;, fWorkingDef equals fDef

        return fRet;

    }

    /// <summary>
    /// 공격함             
    /// 몬스터방어력13% ~ 233 의 최대값
    /// 1000 - (599 * 23.3%) =  861
    /// </summary>
    /// <param name="InEnemyDefAbility"></param>
    /// <returns></returns>
    public static float AtkEnemy(float InEnemyDefAbility = 1)
    {
        fMinus = 0.0f;
        float fRet = 1.0f;
        // As in PlayerDef, an attack of zero or less is treated as stats not yet computed.
        if (fAtk <= 0)
        {
            UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
        }

        // The random ratio scales the enemy's defence, which is subtracted from fAtk before the
        // attack-speed multiplier: fAtk 100, defence 200, ratio 0.2 and speed 1.2 give
        // (100-40)*1.2=72.
        float fDefAfterDef = getDefenceRatio() * InEnemyDefAbility;
        fRet = fAtk - fDefAfterDef;
        fRet = fAtkSpeed_100 * fRet;


        // 중위권 방어율로 재측정한다.
        if (fRet <= 0)// 그래도 마이너스되면. 
        {
            fRet = 1.0f;
            float fEnemyAfterDef = 0.0f;
            fMinus = 0.01f;// 1% 씩 마이너스.
            // fMinus grows by 0.01 after each failed try, so the mid cap falls from 0.12 to 0.07
            // across the six tries, never below MIN, and each try takes a smaller defence share
            // off fAtk.
            for (int i = 0; i < 6; i++)
            {
                fEnemyAfterDef = getMidDefenceRatio() * InEnemyDefAbility;
                fRet = fAtk - fEnemyAfterDef;
                fRet = fAtkSpeed_100 * fRet;

                if (fRet > 0) break;
                fMinus = fMinus + 0.01f;// 1% 씩 마이너스.
                Debug.Log("fMinus>>>>" + fMinus);
            }

            if (fRet <= 0)
            {
                fRet = 1.0f;
                // Outgoing damage falls back to 0.3% of the player's own health, not the enemy's.
                fRet = fHealth * 0.003f;

            }
        }

        // 공격력 10% 증가 버프상태
        if (SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up == true)
        {
            fRet = fRet + (fRet * 0.1f); // 10% 증가.
            Debug.Log("공격력 증가 :" + fRet);
        }

        // Modifiers stack multiplicatively in this order: 10% attack buff, 25% rider, then the
        // pet's AtkUpToPlayer percent. 72 becomes 79.2, then 99, then 103.95 with a pet value of
        // 5.
        if (SingltonBase<DHGlobal>.Instance.g_bRiderOn == true)
        {
            fRet = fRet + (fRet * 0.25f); // 25% 증가.
        }

        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) fRet = fRet + ((fRet * 0.01f) * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer);

        fWorkingAtk = fRet; // 내부적으로 공격력 및 방어력을 참조하기 위해 만듬. fWorkingAtk equals fAtk;, fWorkingDef equals fDef

        return fRet;
    }
    #endregion
    /// <summary>
    /// 체력을 얻기 위한 함수.
    /// </summary>
    /// <returns></returns>
    public static int g_fGetHealth()
    {
        // Reads the total UpdateAbility last stored rather than fHealth. A pet raises it by
        // HPUpToPlayer percent, so 1000 and 10 give 1100, and the int cast drops any fraction.
        fTotalHealth = TPlayerPrefs.GetFloat("W_TotalHealth", 0.0f);
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) fTotalHealth = TPlayerPrefs.GetFloat("W_TotalHealth", 0.0f) + (TPlayerPrefs.GetFloat("W_TotalHealth", 0.0f) * (0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].HPUpToPlayer));
        return (int)fTotalHealth;
    }

    public static float g_gfGetAtk()
    {
        // Same pattern as g_fGetHealth, the stored total plus the pet's percent, but the value is
        // returned without truncation.
        float retFloat = TPlayerPrefs.GetFloat("W_TotalAtk", 0.0f);
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) retFloat = TPlayerPrefs.GetFloat("W_TotalAtk", 0.0f) + (TPlayerPrefs.GetFloat("W_TotalAtk", 0.0f) * (0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer));
        return retFloat;
    }
    public static float g_gfGetDef()
    {
        float retFloat = TPlayerPrefs.GetFloat("W_TotalDef", 0.0f);
        if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) retFloat = TPlayerPrefs.GetFloat("W_TotalDef", 0.0f) + (TPlayerPrefs.GetFloat("W_TotalDef", 0.0f) * (0.01f * SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer));
        return retFloat;
    }

    /// <summary>
    /// PVP 계산식.
    /// </summary>
    /// <param name="InPlayerDemage"></param>
    /// <param name="Inhit_type"></param>
    /// <returns></returns>
    public static float AtkPVPBySkill(float InPlayerDemage, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
    {
        float demage_ratio = 1.0f;
        float fRatio = 1.0f;
        // The skill's damage percent comes from DHSkill.GetDamage at the opponent's
        // PVPCharacterInfo level, capped per skill at 30, 25, 15 and 5. Any other hit type leaves
        // fRatio at 1, which is 1% of the damage.
        switch (Inhit_type)
        {
            case HIT_TYPE.eUSE_TREMOR_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)PVPCharacterInfo.PVPskill1_LandTremorLv);
                if (fRatio > 30f)
                    fRatio = 30f;
                break;
            case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)PVPCharacterInfo.PVPskill2_WhirlWindLv);
                if (fRatio > 25f)
                    fRatio = 25f;
                break;
            case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)PVPCharacterInfo.PVPskill3_SD_StunLv);
                if (fRatio > 15f)
                    fRatio = 15f;
                break;
            case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, (int)PVPCharacterInfo.PVPskill4_Roll);
                if (fRatio > 5f)
                    fRatio = 5f;
                break;
        }

        // For example, 200 damage with a tremor ratio of 40 is capped to 30 and gives 60, or 66
        // with the attack buff; a product of zero or less becomes 1.
        demage_ratio = InPlayerDemage * fRatio * 0.01f;
        if (demage_ratio <= 0)
        {
            demage_ratio = 1f;
        }

        if (SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up == true)
        {
            demage_ratio = demage_ratio + (demage_ratio * 0.1f); // 10% 증가.
        }

        return demage_ratio;
    }

	/// <summary>
	/// 스킬 공격 뎀지 계산.
	/// </summary> 
	public static float AtkEnemyBySkill(float InPlayerDemage, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		float demage_ratio = 1.0f;
		float fRatio = 1.0f;
        // Same caps and formula as AtkPVPBySkill, but using the player's own levels loaded by
        // UpdateAbility; before that call they are 0.
        switch (Inhit_type)
        {
            case HIT_TYPE.eUSE_TREMOR_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)skill1_LandTremorLv);
                if (fRatio > 30f)
                    fRatio = 30f;
                break;
            case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)skill2_WhirlWindLv);
                if (fRatio > 25f)
                    fRatio = 25f;
                break;
            case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)skill3_SD_StunLv);
                if (fRatio > 15f)
                    fRatio = 15f;
                break;
            case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
                fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, (int)skill4_Roll);
                if (fRatio > 5f)
                    fRatio = 5f;
                break;
        }

        demage_ratio = InPlayerDemage * fRatio * 0.01f;
        if (demage_ratio <= 0)
        {
            demage_ratio = 1f;
        }

        if (SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up == true)
        {
            demage_ratio = demage_ratio + (demage_ratio * 0.1f); // 10% 증가.
        }

        return demage_ratio;
    }
	public static void FemaleArcher_UpdateAbility(bool bState = true)
	{
		// Only sets the defence-ratio range from the archer chapter key and computes no stats.
		// Each chapter lowers MIN by 0.05, from 0.21 to 0.06, while MAX stays 0.25, widening the
		// draw.
		int normal_chap = TPlayerPrefs.GetInt("archer_chap_normal");

		if (normal_chap <= 1)
		{
			DEFENCE_RATIO_MIN = 0.21f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if (normal_chap == 2)
		{
			DEFENCE_RATIO_MIN = 0.16f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if (normal_chap == 3)
		{
			DEFENCE_RATIO_MIN = 0.11f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if (normal_chap >= 4)
		{
			DEFENCE_RATIO_MIN = 0.06f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
	}
    public static void UpdateAbility(PLAYER InPlayer = PLAYER.WARRIOR, bool bState = true)
    {
        // The chapter sets the draw range: 1 or less gives 0.21 to 0.25, 2 gives 0.16, 3 gives
        // 0.11, and 4 or more gives 0.06. Later chapters therefore allow smaller defence shares in
        // both PlayerDef and AtkEnemy.
        int normal_chap = TPlayerPrefs.GetInt("cur_chap_normal");

        if (normal_chap <= 1)
        {
            DEFENCE_RATIO_MIN = 0.21f;
            DEFENCE_RATIO_MAX = 0.25f;
        }
        else if (normal_chap == 2)
        {
            DEFENCE_RATIO_MIN = 0.16f;
            DEFENCE_RATIO_MAX = 0.25f;
        }
        else if (normal_chap == 3)
        {
            DEFENCE_RATIO_MIN = 0.11f;
            DEFENCE_RATIO_MAX = 0.25f;
        }
        else if (normal_chap >= 4)
        {
            DEFENCE_RATIO_MIN = 0.06f;
            DEFENCE_RATIO_MAX = 0.25f;
        }

        #region SetFloat- TotalAtk,TotalDef,TotalHealth,TotalGetBack,TotalCritiRatio,TotalGetBackMP


        // The current player index picks the save slot for the level key. A level of zero or below
        // is repaired to 1 and saved, which keeps the WarriorInfoTable index at 1 or above.
        int iSaveSlot = (int)DHGlobal.g_CurrentPlayerIndex;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredInt iPlayerLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + iSaveSlot);
        if (iPlayerLv <= 0)
        {
            iPlayerLv = 1;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("p_lv_" + iSaveSlot, 1);
        }


        float calculatePsv_Atk = 0.0f;
        float calculatePsv_CrtRatio = 0.0f;
        float calculatePsv_CrtDmg = 0.0f;
        float calculatePsv_Mp = 0.0f;
        float calculatePsv_moveSpeed = 0.0f;
        float calculatePsv_hpup = 0.0f;
        float calculatePsv_armor_up = 0.0f;


        // Each passive counts only if its level is above 0, and its table is read at level minus
        // one, so level 1 reads entry 0 and level 0 leaves the bonus at 0.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_atklv") > 0)
            calculatePsv_Atk = DHSkill.GetAddRatio(eSKILL.PASSIVE_ATK_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_atklv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_criti_ratio_lv") > 0)
            calculatePsv_CrtRatio = DHSkill.GetAddRatio(eSKILL.PASSIVE_CRITICAL_RATIO_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_criti_ratio_lv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_criti_dmg_lv") > 0)
            calculatePsv_CrtDmg = DHSkill.GetAddRatio(eSKILL.PASSIVE_CRITICAL_DMG_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_criti_dmg_lv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_mp_lv") > 0)
            calculatePsv_Mp = DHSkill.GetAddRatio(eSKILL.PASSIVE_MP_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_mp_lv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_speed_lv") > 0)
            calculatePsv_moveSpeed = DHSkill.GetAddRatio(eSKILL.PASSIVE_MOVE_SPEED_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_speed_lv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_hpup_lv") > 0)
            calculatePsv_hpup = DHSkill.GetAddRatio(eSKILL.PASSIVE_HP_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_hpup_lv") - 1);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_armor_lv") > 0)
            calculatePsv_armor_up = DHSkill.GetAddRatio(eSKILL.PASSIVE_ARMOR_UP, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("psv_armor_lv") - 1);


        // 공격력
        fCalculatePsv = TPlayerPrefs.GetFloat("W_WP_Atk", 0.0f) * (calculatePsv_Atk * 0.01f);
        // Attack is the sum of every part's plain and GY value plus the level's base value. The
        // attack passive scales only the W_WP_Atk value, so 50 with a 10 percent passive adds 5.
        fAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Atk", 0.0f) + fCalculatePsv +
                   TPlayerPrefs.GetFloat("W_PT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk", 0.0f) +
                   TPlayerPrefs.GetFloat("W_SD_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Atk", 0.0f) +
                   // 음형파츠 능력치 
                   TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f) +
                   TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f) +
                   TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f) +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fAtk;

        // 방어력
        float Helmet = 0.0f;
        float Armor = 0.0f;
        float WP = 0.0f;
        float Potion = 0.0f;
        float Necklace = 0.0f;
        float Ring = 0.0f;
        float Shoulder = 0.0f;
        float FT = 0.0f;
        float Dagger = 0.0f;

        // A part's defence counts only when its index key is above 0, so defence stored under an
        // index of 0 or below is ignored; attack has no such check.
        if (TPlayerPrefs.GetInt("W_HM_Index") > 0)
            Helmet = TPlayerPrefs.GetFloat("W_HM_Def", 0.0f) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_SH_Index") > 0)
            Armor = TPlayerPrefs.GetFloat("W_SH_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_WP_Index") > 0)
            WP = TPlayerPrefs.GetFloat("W_WP_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_PT_Index") > 0)
            Potion = TPlayerPrefs.GetFloat("W_PT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_NK_Index") > 0)
            Necklace = TPlayerPrefs.GetFloat("W_NK_Def", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_RG_Index") > 0)
            Ring = TPlayerPrefs.GetFloat("W_RG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0.0f);

        if (TPlayerPrefs.GetInt("W_SD_Index") > 0)
            Shoulder = TPlayerPrefs.GetFloat("W_SD_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f);
        if (TPlayerPrefs.GetInt("W_FT_Index") > 0)
            FT = TPlayerPrefs.GetFloat("W_FT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f);
        if (TPlayerPrefs.GetInt("W_WG_Index") > 0)
            Dagger = TPlayerPrefs.GetFloat("W_WG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f);

        fDef = Helmet + Armor + WP + Potion + Necklace + Ring + Shoulder + FT + Dagger +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fDef;

        // The armor passive raises defence by its percent before GetDot2 floors it, so 233 with 10
        // gives 256.3, floored to 256.
        fDef += fDef * (calculatePsv_armor_up * 0.01f);
        fDef = GetDot2(fDef);

        // 내구력.../

        fHealth = TPlayerPrefs.GetFloat("W_HM_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_SH_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_WP_HPAdd", 0.0f) +
                   TPlayerPrefs.GetFloat("W_PT_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_NK_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_RG_HPAdd", 0.0f) +
                   TPlayerPrefs.GetFloat("W_SD_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_FT_HPAdd", 0.0f) + TPlayerPrefs.GetFloat("W_WG_HPAdd", 0.0f) +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fHP;

        // 패시브 스킬 증폭율.
        fHealth += fHealth * (calculatePsv_hpup * 0.01f);
        // Health is floored after the HP passive's percent increase, so 1000 with 5 gives 1050.
        fHealth = GetDot2(fHealth);

        // 생명력 흡수/회복
        fGetBackHp = TPlayerPrefs.GetFloat("W_HM_GetBackHp", 0.0f) + TPlayerPrefs.GetFloat("W_SH_GetBackHp", 0.0f) + TPlayerPrefs.GetFloat("W_WP_GetBackHp", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_GetBackHp", 0.0f) + TPlayerPrefs.GetFloat("W_NK_GetBackHp", 0.0f) + TPlayerPrefs.GetFloat("W_RG_GetBackHp", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_GetBackHp", 0.0f) + TPlayerPrefs.GetFloat("W_FT_GetBackHp", 0.0f) +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fGetBackHP;

        // 크리티컬 데미지
        fCriticalDamage = TPlayerPrefs.GetFloat("W_HM_cri_dmg", 0.0f) + TPlayerPrefs.GetFloat("W_SH_cri_dmg", 0.0f) + TPlayerPrefs.GetFloat("W_WP_cri_dmg", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_cri_dmg", 0.0f) + TPlayerPrefs.GetFloat("W_NK_cri_dmg", 0.0f) + TPlayerPrefs.GetFloat("W_RG_cri_dmg", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_cri_dmg", 0.0f) + TPlayerPrefs.GetFloat("W_FT_cri_dmg", 0.0f) +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fCritiDmg;
        // 패시브 스킬 증폭율.
        fCalculateCrtiDmgPsv = fCriticalDamage * (calculatePsv_CrtDmg * 0.01f);
        // The passive increment is floored on its own before it is added, so 45 with a 10 percent
        // passive adds 4, not 4.5.
        fCalculateCrtiDmgPsv = GetDot2(fCalculateCrtiDmgPsv);

        fCriticalDamage += fCalculateCrtiDmgPsv;

        // 중복확인차...
        if (fCriticalDamage <= 0.0f)
        {
            fCriticalDamage = 0.1f;
        }
        // 크리티컬 발생 확률.
        fCriticalRatio = TPlayerPrefs.GetFloat("W_HM_cri_ratio", 0.0f) + TPlayerPrefs.GetFloat("W_SH_cri_ratio", 0.0f) + TPlayerPrefs.GetFloat("W_WP_cri_ratio", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_cri_ratio", 0.0f) + TPlayerPrefs.GetFloat("W_NK_cri_ratio", 0.0f) + TPlayerPrefs.GetFloat("W_RG_cri_ratio", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_cri_ratio", 0.0f) + TPlayerPrefs.GetFloat("W_FT_cri_ratio", 0.0f) +
                   // 기본 능력치
                   DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fCritiRatio;
        // Crit ratio and MP take the passive value as a direct addition, not as a percent of the
        // total.
        fCriticalRatio += calculatePsv_CrtRatio;

        // MP 회복율.
        fGetBackMP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fGetBackMP;
        // 패시브 스킬 증폭율.
        fCalculateCrtiMpPsv = calculatePsv_Mp;
        fGetBackMP = fGetBackMP + fCalculateCrtiMpPsv;
        // 얼음/독/화염 상태이상.
        fIce = TPlayerPrefs.GetFloat("W_HM_Ice", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Ice", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Ice", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_Ice", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Ice", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Ice", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_Ice", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Ice", 0.0f);
        // Ice, poison and fire each sum eight part keys with no W_WG key and no base table value,
        // so they are 0 when no part supplies them.
        fPoison = TPlayerPrefs.GetFloat("W_HM_Poison", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Poison", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Poison", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_Poison", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Poison", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Poison", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_Poison", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Poison", 0.0f);
        fFire = TPlayerPrefs.GetFloat("W_HM_Fire", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Fire", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Fire", 0.0f)
                   + TPlayerPrefs.GetFloat("W_PT_Fire", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Fire", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Fire", 0.0f)
                   + TPlayerPrefs.GetFloat("W_SD_Fire", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Fire", 0.0f);




        // 이동속도
        fMoveSpeedByParts = TPlayerPrefs.GetFloat("W_HM_Mv_spd", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Mv_spd", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Mv_spd", 0.0f)
             + TPlayerPrefs.GetFloat("W_PT_Mv_spd", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Mv_spd", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Mv_spd", 0.0f)
             + TPlayerPrefs.GetFloat("W_SD_Mv_spd", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Mv_spd", 0.0f);

        float WarInfoMV = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iPlayerLv].fMoveSpeed;
        fMoveSpeedByPassive = calculatePsv_moveSpeed;
        // Base, parts and passive are added and capped at 8, so 5 + 2 + 1.5 = 8.5 becomes 8.
        fPlayerMoveSpeed = WarInfoMV + fMoveSpeedByParts + fMoveSpeedByPassive;

        if (fPlayerMoveSpeed > 8)
        {
            fPlayerMoveSpeed = 8.0f;
        }


        // 캐릭터 공속 기본값 0.9f;
        fAtkSpeedByParts = TPlayerPrefs.GetFloat("W_HM_Atk_spd", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Atk_spd", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Atk_spd", 0.0f)
             + TPlayerPrefs.GetFloat("W_PT_Atk_spd", 0.0f) + TPlayerPrefs.GetFloat("W_NK_Atk_spd", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk_spd", 0.0f)
             + TPlayerPrefs.GetFloat("W_SD_Atk_spd", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Atk_spd", 0.0f);

        float fplayerNormal = 0.9f;
        // The base works out to 1.0, plus the parts' sum, capped at 1.5: parts of 0.3 give 1.3 and
        // parts of 0.7 give 1.5.
        fAtkSpeed_100 = (fplayerNormal + 0.1f) + fAtkSpeedByParts;

        // 공속제한
        if (fAtkSpeed_100 > 1.5f) fAtkSpeed_100 = 1.5f;
        


        // The casts drop fractions; fAtk was not floored earlier, so 123.9 becomes 123, while fDef
        // and fHealth are already whole.
        int iTemp = (int)fAtk;
        fAtk = iTemp;

        int iTemp2 = (int)fDef;
        fDef = iTemp2;

        int iTemp3 = (int)fHealth;
        fHealth = iTemp3;

        // These saved totals are what g_fGetHealth, g_gfGetAtk and g_gfGetDef read, rather than
        // the fields.
        TPlayerPrefs.SetFloat("W_TotalAtk", fAtk);
        TPlayerPrefs.SetFloat("W_TotalDef", fDef);
        TPlayerPrefs.SetFloat("W_TotalHealth", fHealth);
        TPlayerPrefs.SetFloat("W_TotalGetBack", fGetBackHp);
        TPlayerPrefs.SetFloat("W_TotalCritiDamage", fCriticalDamage);
        TPlayerPrefs.SetFloat("W_TotalCritiRatio", fCriticalRatio);
        TPlayerPrefs.SetFloat("W_TotalGetBackMP", fGetBackMP);
        TPlayerPrefs.SetFloat("W_TotalIce", fIce);
        TPlayerPrefs.SetFloat("W_TotalPoison", fPoison);
        TPlayerPrefs.SetFloat("W_TotalFire", fFire);
        #endregion

        // Skill levels are loaded last and are the values AtkEnemyBySkill uses.
        skill1_LandTremorLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_1");
        skill2_WhirlWindLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_2");
        skill3_SD_StunLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_3");
        skill4_Roll = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill_4");
    }






    #region 파츠 옵션 계산 함수
    public static void Calculate_Armor(int slotNumber, bool Attached)
    {
    }
    public static void Calculate_Helmet(int slotNumber, bool Attached)
    {
    }
    public static void Calculate_Neclare(int slotNumber, bool Attached)
    {
    }
    public static void Calculate_Ring(int slotNumber, bool Attached)
    {
    }
    public static void Calculate_Shoulder(int slotNumber, bool Attached)
    {
    }
    public static void Calculate_WP(int slotNumber, bool Attached)
    {
    }
    #endregion

    static float GetDot2(float InValue)
    {
        // Rounds toward negative infinity to a whole number: 12.7 gives 12 and -1.2 gives -2.
        float fRet = Mathf.Floor(InValue);
        return fRet;
    }
}
