// The host's asset table for this part of the game (see HostAssets.cs).
using UnityEngine;

public static partial class HostAssets
{
    static partial void RegisterModes()
    {
        // The menu scenes' sound manager, made from its prefab when none is left from an earlier scene.
        Prefab("Prefab/UISoundManager", "DHUISoundManager");

        // Boss raid lobby: the chosen companions' slot panel and the notice popups.
        Scene("DHBossRaidLobby", "DHBossRaidLobbyManager");
        Companion("DHBossRaidLobbyManager", "DHBossRaidLoadText");
        PlaceholderComponent("DHBossRaidLobbyManager.m_BossRaidLeft", "DHBossRaidSlot");
        PlaceholderComponent("DHBossRaidLobbyManager.m_PopUp", "DHworldMap_NotiPopUp");
        PlaceholderComponent("DHBossRaidLobbyManager.m_objExitGamePopUp", "DHworldMap_NotiPopUp");
        ArrayLength("DHBossRaidSlot.uilabelInfo", 2);
        ArrayLength("DHBossRaidSlot.sprLevelOfBg", 2);
        ArrayLength("DHBossRaidSlot.sprPhoto", 2);

        // Crack of time: the lobby, and the battle (the dungeon root builds the hero, its pool and sounds).
        Scene("DHCrackOfTimeLobby", "DHCrackOfTimeLobby");
        Companion("DHCrackOfTimeLobby", "DHInfiniteLobbyLoadText");
        Scene("CrackOfTime_Scene", "DHCrackOfTimeManager", "CrackOfTimeEnemyManager", "DHUIManager", "DHDungueonManager");

        // Explore mode: the level select.
        Scene("ExploreModeLobby", "EXploreChapter");
        Companion("EXploreChapter", "DHExploreChpLoadText");
        PlaceholderComponent("EXploreChapter.m_UIGridManager", "UIGridExploreStep");

        // PvP: lobby, matchmaking, battle.
        Scene("PVP_LobbyScene", "PvpLobbyManager");
        Companion("PvpLobbyManager", "DHPvPRankLoadText");
        ArrayLength("PvpLobbyManager.m_uiEnters", 4);
        Scene("PVP_EnterScene", "PvpLobbyEnterManager");
        Companion("PvpLobbyEnterManager", "DHPvPRankLoadText");
        Prefab("Prefab/Players/PVPPlayer", "PVPPlayerManager");
        Prefab("Prefab/Players/PVPPlayer_Female_Archer", "PVPPlayerManager");
        PlaceholderComponent("PVPPlayerManager.AnimPlayer", "DHPlayerPVPEqupment");
        Value("DHPlayerPVPEqupment.m_Body", new Material((Shader)null));
        Value("DHPlayerPVPEqupment.m_BodyPants", new Material((Shader)null));
        Value("DHPlayerPVPEqupment.m_Foot", new Material((Shader)null));
        Scene("PVP_BattleScene", "DHDungueonManager");
        Prefab("Prefab/UIRoot_2d_PvpInGame", "PVPUIManager", "DHInGameLoadText");

        // Defence battlefield: the stage list and the battlefield.
        Scene("DefStageListScene", "GDStageManager");
        Scene("DFBattlefield_1", "DFBattlefieldManger");
    }
}
