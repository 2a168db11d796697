using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The hero's mana pool. The total comes from the level table (fMP) of the current hero, and each
/// fSpent_* is the MP cost of one active skill at its learned level (SkillActiveTable or, for the
/// archer, SkillAct_FemaleArcherTB). Callers subtract the costs themselves and floor at 0.
/// </summary>
public static class DHMP
{
    public static float fCurrentMP = 0f;

    public static float fTotalMP = 1f;

    // 스킬별 MP 소모량
    public static float fSpent_Tremor = 0f;            // act_skill 1 : land tremor
    public static float fSpent_WhirlWind = 0f;         // act_skill 2 : whirlwind
    public static float fSpent_ShieldDash = 0f;        // act_skill 3 : shield dash (stun)
    public static float fSpent_PowerMoveUP = 0f;       // act_skill 4 : forward roll / speed move up
    public static float fSpent_CountAttadkUP = 0f;     // act_skill 5 : counter attack
    public static float fSpent_JumpAttack = 0f;        // act_skill 6 : furious (jump) attack

    /// <summary>
    /// Reads the skill costs for the current hero's learned levels and fills the pool.
    /// </summary>
    public static void Initialize()
    {
        int Index = (int)DHGlobal.g_CurrentPlayerIndex;
        // Level N of a skill reads table rank N-1; an unlearned skill (0) reads rank 0.
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
        {
            fSpent_Tremor       = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, Rank(ObscuredPrefs.GetInt("act_skill_1")));
            fSpent_WhirlWind    = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, Rank(ObscuredPrefs.GetInt("act_skill_2")));
            fSpent_ShieldDash   = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_3_SD_STUN, Rank(ObscuredPrefs.GetInt("act_skill_3")));
            fSpent_PowerMoveUP  = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, Rank(ObscuredPrefs.GetInt("act_skill_4")));
            fSpent_CountAttadkUP = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, Rank(ObscuredPrefs.GetInt("act_skill_5")));
            fSpent_JumpAttack   = DHSkill.GetSpendMP(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, Rank(ObscuredPrefs.GetInt("act_skill6_" + Index)));
        }
        else
        {
            fSpent_Tremor       = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, Rank(ObscuredPrefs.GetInt("act_skill1_" + Index)));
            fSpent_WhirlWind    = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, Rank(ObscuredPrefs.GetInt("act_skill2_" + Index)));
            fSpent_ShieldDash   = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_3_SD_STUN, Rank(ObscuredPrefs.GetInt("act_skill3_" + Index)));
            fSpent_PowerMoveUP  = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, Rank(ObscuredPrefs.GetInt("act_skill4_" + Index)));
            fSpent_CountAttadkUP = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_5_COUNTER_ATTACK, Rank(ObscuredPrefs.GetInt("act_skill5_" + Index)));
            fSpent_JumpAttack   = DHSkill_FemaleArcher.GetSpendMP(eSKILL.ACTIVE_SKILL_6_FURIOUS_ATTACK, Rank(ObscuredPrefs.GetInt("act_skill6_" + Index)));
        }
        ResetMP();
    }

    static int Rank(int InSkillLv)
    {
        return InSkillLv > 0 ? InSkillLv - 1 : 0;
    }

    /// <summary>
    /// Sets the total from the current level's table row and refills the pool to it.
    /// </summary>
    public static void ResetMP()
    {
        int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.iLevel;
        if (iLevel < 1)
            iLevel = 1;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            fTotalMP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fMP;
        else
            fTotalMP = DHGlobal.s_ScriptCSVPool.Female_ArcherInfoTable[iLevel].fMP;
        fCurrentMP = fTotalMP;
    }
}
