/*
 * Looks up skill figures (level caps, damage, cool time, mana cost, gem and gold prices, passive
 * bonus amounts) from the shared CSV tables in DHGlobal.s_ScriptCSVPool, keyed by skill type and
 * current level. Passive getters clamp the level to 0..14 and read one row per level. Active
 * getters clamp it to 0..4 and read from six consecutive blocks of five rows, one block per active
 * skill. GetSkillType and GetCurrentSkillLv turn a row index back into a skill and a level within
 * its block. GetOpenSkillCheck uses those two with the saved player level and saved per-skill
 * levels to decide a true/false flag.
 */
using UnityEngine;

/// <summary>
/// 스킬 : 여전사
/// </summary>
public class DHSkill_FemaleArcher {

    // Passive ======================================================================
    public static int GetLimitLvPassive(eSKILL IneSkill, int InCurrentLv)
    {
        // Negative levels are logged and treated as 0. Levels above 14 are cut to 14 without a
        // log. The row read is level + 1, so only rows 1 through 15 of the passive table are ever
        // touched and row 0 is never used.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if(InCurrentLv >= 14)
        {
            InCurrentLv = 14;
        }

        // All seven passive types fall through to the same row and the same column, so the limit
        // depends only on the level and not on which passive is asked for. Any other skill type,
        // active ones included, returns -1.
        switch (IneSkill)
        {
            case eSKILL.PASSIVE_ATK_UP:
            case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
            case eSKILL.PASSIVE_CRITICAL_DMG_UP:
            case eSKILL.PASSIVE_MOVE_SPEED_UP:
            case eSKILL.PASSIVE_HP_UP:
            case eSKILL.PASSIVE_ARMOR_UP:
            case eSKILL.PASSIVE_MP_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_limit1;

            default:
                return -1;
        }
    }

    // Active =======================================================================
    public static int GetLimitLvActive(eSKILL IneSkill, int InCurrentLv)
    {
        // Active skills have five levels, 0 through 4. A negative level is logged and becomes 0;
        // anything from 4 up becomes 4.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        // Each active skill owns a block of five rows starting at offset 5 × (skill position − 1),
        // so the row is level + offset + 1. For example, whirlwind at level 2 reads row 2 + 5 + 1
        // = 8, and furious attack at level 9 is clamped to 4 and reads row 4 + 25 + 1 = 30.
        // Together the six skills cover rows 1 through 30.
        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_limitLv;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_limitLv;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_limitLv;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_limitLv;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_limitLv;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_limitLv;

            default:
                return -1;
        }
    }

    // 트루Index를 현재 Index로 바꿔줌.
    private static int GetCurrentSkillLv(int Index)
    {
        // 1. 땅 흔들기 ------------------
        // 0은 스탑.
        if( Index > 0 && Index <= 5) // 5 = 1 : 최대레벨
        {
            // This method inverts the row layout used by the active getters. Each branch subtracts
            // the start offset of its block, giving a level from 1 to 5. For example, index 13
            // falls in 11..15 and returns 13 − 10 = 3.
            return Index; // 레벨
        }

        // 2. 회오리 스킬 ------------------
        // 6은 스탑.
        else if (Index > 5 && Index <= 10) // 10 = 5 : 최대레벨
        {
            return Index - 5; // 레벨
        }

        // 3. 후려치기 ------------------
        // 11은 스탑.
        else if (Index > 10 && Index <= 15) // 15 = 11 : 최대레벨
        {
            return Index - 10; // 레벨
        }

        // 4. 앞구르기 ------------------
        // 16은 스탑.
        else if (Index > 15 && Index <= 20) // 20 = 16 : 최대레벨
        {
            return Index - 15; // 레벨
        }

        // 5. 역습 ------------------
        // 21은 스탑.
        else if (Index > 20 && Index <= 25) // 25 = 21 : 최대레벨
        {
            return Index - 20; // 레벨
        }

        // 6. 분노폭발의 ------------------
        // 26은 스탑.
        else if (Index > 25 && Index <= 30) // 30 = 26 : 최대레벨
        {
            return Index - 25; // 레벨
        }

        // Indices outside 1..30, including 0 and negative values, log an error and give level 0.
        Debug.LogError("this is Bug");
        return 0;
    }

    // 트루Index를 스킬 타입으로 바꿔줌.
    private static eSKILL GetSkillType(int Index)
    {
        // 1. 땅 흔들기 ------------------
        // 0은 스탑.
        if (Index > 0 && Index <= 5) // 5 = 1 : 최대레벨
        {
            // This method uses the same ranges as GetCurrentSkillLv, so for any index 1..30 the
            // pair (GetSkillType(i), GetCurrentSkillLv(i)) names the skill block and the position
            // in it.
            return eSKILL.ACTIVE_SKILL_1_LAND_TREMOR;
        }

        // 2. 회오리 스킬 ------------------
        // 6은 스탑.
        else if (Index > 5 && Index <= 10) // 10 = 5 : 최대레벨
        {
            return eSKILL.ACTIVE_SKILL_2_WHIRLWIND;
        }

        // 3. 후려치기 ------------------
        // 11은 스탑.
        else if (Index > 10 && Index <= 15) // 15 = 11 : 최대레벨
        {
            return eSKILL.ACTIVE_SKILL_3_SD_STUN;
        }

        // 4. 앞구르기 ------------------
        // 16은 스탑.
        else if (Index > 15 && Index <= 20) // 20 = 16 : 최대레벨
        {
            return eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL;
        }

        // 5. 역습 ------------------
        // 21은 스탑.
        else if (Index > 20 && Index <= 25) // 25 = 21 : 최대레벨
        {
            return eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK;
        }

        // 6. 분노폭발의 ------------------
        // 26은 스탑.
        else if (Index > 25 && Index <= 30) // 30 = 26 : 최대레벨
        {
            return eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK;
        }

        // For an out-of-range index the error is logged and counter attack is still returned, so
        // every return value is one of the six active types.
        Debug.LogError("this is bug");
        return eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK;
    }

    /// <summary>
    /// Returns true as soon as one row index meets two conditions: the saved player level reaches
    /// that row's w_limitLv in SkillActiveTable, and the row's level within its block is at least
    /// the saved level of the same skill. It reads saved data for DHGlobal.g_CurrentPlayerIndex
    /// only.
    /// </summary>
    public static bool GetOpenSkillCheck()
    {
        int CurrentPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Unless the LvDone flag for this player index is stored as true, the loop is skipped and
        // the method returns false. Every saved key is suffixed with the numeric player index.
        bool bLvDone = TPlayerPrefs.GetBool("LvDone_" + (int)DHGlobal.g_CurrentPlayerIndex, false);
        bool bEmergency = false;
        if (bLvDone == true)
        {
            int Lv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

            // Lv1에는 활성화 스킬이 없으므로, for루프 1부터.
            for (int i = 1; i <= 30; i++)
            {
                // Stop.
                if(i == 1 || i == 6 || i == 11 || i == 16 || i == 21 || i == 26)
                {
                    continue;
                }

                // 해당 레벨이 되면,
                if (Lv >= DHGlobal.s_ScriptCSVPool.SkillActiveTable[i].w_limitLv)
                {
                    int NeedLevel = 0;
                    eSKILL eType = GetSkillType(i);
                    int CurrentLv = GetCurrentSkillLv(i);

                    // 각 타입에 맞춰서, 각 스킬인 레벨을 가져오기.
                    switch (eType)
                    {
                        case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill1_" + CurrentPlayerIndex);
                            break;
                        case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill2_" + CurrentPlayerIndex);
                            break;
                        case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill3_" + CurrentPlayerIndex);
                            break;
                        case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill4_" + CurrentPlayerIndex);
                            break;
                        case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill5_" + CurrentPlayerIndex);
                            break;
                        case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                            NeedLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("act_skill6_" + CurrentPlayerIndex);
                            break;
                    }

                    // if( 현재 레벨 > 해당 레벨(Need레벨) - 1 )
                    if(CurrentLv > NeedLevel-1)
                    {
                        bEmergency = true;
                        break;
                    }
                }
            }
        }

        // The result is false when LvDone is not set or when no index passes both checks. The
        // break above stops the search at the first match.
        return bEmergency;
    }


    // 공격력.
    public static float GetDamage(eSKILL IneSkill, int InCurrentLv)
    {
        // Damage uses the same clamp (0..4) and block-of-five row layout as GetLimitLvActive and
        // reads the damage column. A non-active skill type returns -1.0f, and each matched case
        // returns the table value directly.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        float CurrentDamage = 1.0f; 

        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_damge;
                return CurrentDamage;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_damge;
                return CurrentDamage;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_damge;
                return CurrentDamage;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_damge;
                return CurrentDamage;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_damge;
                return CurrentDamage;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                CurrentDamage = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_damge;
                return CurrentDamage;

            default:
                return -1.0f;
        }
    }

    // 쿨타임.
    public static int GetCoolTime(eSKILL IneSkill, int InCurrentLv)
    {
        // Cool time uses the same clamp and row layout as the other active getters. Skill types
        // outside the six active ones return -1.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        int CurrentCoolTime = 5;

        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_cool_time;
                return CurrentCoolTime;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_cool_time;
                return CurrentCoolTime;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_cool_time;
                return CurrentCoolTime;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_cool_time;
                return CurrentCoolTime;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_cool_time;
                return CurrentCoolTime;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                CurrentCoolTime = DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_cool_time;
                return CurrentCoolTime;

            default:
                return -1;
        }
    }

    // 소모마나
    public static float GetSpendMP(eSKILL IneSkill, int InCurrentLv)
    {
        // Mana cost uses the same row layout as the other active getters. The int -1 for unknown
        // types is returned as -1.0f through this method's float return type.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_spend_mp;

            default:
                return -1;
        }
    }


    // 젬 가격 (패시브)
    public static int GetNeedGemPassive(eSKILL IneSkill, int InCurrentLv)
    {
        // Gem price for passives reads the same row as GetLimitLvPassive (clamped level + 1). All
        // seven passive types share one column, so only the level changes the price.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 14)
        {
            InCurrentLv = 14;
        }

        switch (IneSkill)
        {
            case eSKILL.PASSIVE_ATK_UP:
            case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
            case eSKILL.PASSIVE_CRITICAL_DMG_UP:
            case eSKILL.PASSIVE_MOVE_SPEED_UP:
            case eSKILL.PASSIVE_HP_UP:
            case eSKILL.PASSIVE_ARMOR_UP:
            case eSKILL.PASSIVE_MP_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_gem;

            default:
                return -1;
        }
    }

    // 젬 가격 (액티브)
    public static int GetNeedGemActive(eSKILL IneSkill, int InCurrentLv)
    {
        // Gem price for actives uses the clamp 0..4 and the block offsets 0, 5, 10, 15, 20 and 25
        // used by every active getter.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_gem_price;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_gem_price;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_gem_price;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_gem_price;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_gem_price;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_gem_price;

            default:
                return -1;
        }
    }

    // 골드 가격 (패시브)
    public static int GetNeedGoldPassive(eSKILL IneSkill, int InCurrentLv)
    {
        // Gold price for passives follows the same clamp, row and shared-column rule as
        // GetNeedGemPassive.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 14)
        {
            InCurrentLv = 14;
        }

        switch (IneSkill)
        {
            case eSKILL.PASSIVE_ATK_UP:
            case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
            case eSKILL.PASSIVE_CRITICAL_DMG_UP:
            case eSKILL.PASSIVE_MOVE_SPEED_UP:
            case eSKILL.PASSIVE_HP_UP:
            case eSKILL.PASSIVE_ARMOR_UP:
            case eSKILL.PASSIVE_MP_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_gold;

            default:
                return -1;
        }
    }

    // 골드 가격 (액티브)
    public static int GetNeedGoldActive(eSKILL IneSkill, int InCurrentLv)
    {
        // Gold price for actives follows the same clamp and block layout as GetNeedGemActive,
        // reading the gold column instead.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        switch (IneSkill)
        {
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_gold_price;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_gold_price;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_gold_price;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_gold_price;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_gold_price;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_gold_price;

            default:
                return -1;
        }
    }

    // 마나.
    public static int GetMP(eSKILL IneSkill, int InCurrentLv)
    {
        // This reads the same rows and column as GetSpendMP but returns an int, for callers that
        // need the cost as an integer.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 4)
        {
            InCurrentLv = 4;
        }

        switch (IneSkill)
        {
            // SpendMP == MP다.
            case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 5 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_3_SD_STUN:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 10 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 15 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 20 + 1].w_spend_mp;

            case eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK:
                return DHGlobal.s_ScriptCSVPool.SkillAct_FemaleArcherTB[InCurrentLv + 25 + 1].w_spend_mp;

            default:
                return -1;
        }
    }

    // 소수 상승치
    public static float GetAddRatio(eSKILL IneSkill, int InCurrentLv)
    {
        // Unlike the other passive getters, this one picks a different column for each passive
        // type, while the row is still the clamped level + 1. For example, PASSIVE_HP_UP at level
        // 20 is clamped to 14 and reads w_psv_hpup from row 15. Any other type returns -1.0f.
        if (InCurrentLv < 0)
        {
            Debug.Log("this is bug---------------:" + InCurrentLv);
            InCurrentLv = 0;
        }

        if (InCurrentLv >= 14)
        {
            InCurrentLv = 14;
        }

        switch (IneSkill)
        {
            case eSKILL.PASSIVE_ATK_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_atkup;

            case eSKILL.PASSIVE_CRITICAL_DMG_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_criti_dmg;

            case eSKILL.PASSIVE_MOVE_SPEED_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_speedup;

            case eSKILL.PASSIVE_ARMOR_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_armor;

            case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_criti_ratio;

            case eSKILL.PASSIVE_MP_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_mpup;

            case eSKILL.PASSIVE_HP_UP:
                return DHGlobal.s_ScriptCSVPool.SkillPsv_FemaleArcherTB[InCurrentLv + 1].w_psv_hpup;

            default:
                return -1.0f;
        }
    }
}
