using UnityEngine;

/// <summary>
/// Attack, HP and armour of an AI companion that was not sent by the server, taken from its
/// PLAYER_LIST entry in DHGlobal.PlayerLists (the rank record cached on this device).
/// DHPlayerAIManager.OnPlayerAIState scales them further.
/// </summary>
public static class DHPlayerAIInfo
{
    public static float GetClientPlayerAI_Damage(int InIndex)
    {
        return SingltonBase<DHGlobal>.Instance.PlayerLists[InIndex].atk_score;
    }

    public static float GetClietPlayerAI_Armor(int InIndex)
    {
        return SingltonBase<DHGlobal>.Instance.PlayerLists[InIndex].def_score;
    }

    /// <summary>
    /// The record's HP. An entry whose HP was never filled (the default of 1) gets the warrior
    /// level table's HP for its level.
    /// </summary>
    public static float GetClientPlayerAI_HP(int InIndex)
    {
        PLAYER_LIST player = SingltonBase<DHGlobal>.Instance.PlayerLists[InIndex];
        if (player.fHP > 1f)
            return player.fHP;
        int iLevel = player.PlayerLv < 1 ? 1 : player.PlayerLv;
        return DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fHP;
    }
}
