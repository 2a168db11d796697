using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// How long the shield-dash stun holds an enemy, after its half-second hit reaction. Set when the
/// dungeon starts from the hero's level in the shield stun skill (act_skill 3): 2 seconds at the
/// first level and half a second more for each level above it.
/// </summary>
public static class DHStun
{
    public const float STUN_TIME_BASE = 2f;

    public const float STUN_TIME_PER_LV = 0.5f;

    public static float stunTime = STUN_TIME_BASE;

    public static void Initialize()
    {
        int iSkillLv;
        if (DHGlobal.g_CurrentPlayerIndex == PLAYER.WARRIOR)
            iSkillLv = ObscuredPrefs.GetInt("act_skill_3");
        else
            iSkillLv = ObscuredPrefs.GetInt("act_skill3_" + (int)DHGlobal.g_CurrentPlayerIndex);

        if (iSkillLv < 1)
            iSkillLv = 1;
        stunTime = STUN_TIME_BASE + STUN_TIME_PER_LV * (iSkillLv - 1);
    }
}
