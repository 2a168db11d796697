using System.Collections.Generic;
using System.Reflection;
using DungeonDLL;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ModesTests : GameTest
{
    public ModesTests()
    {
        // A fresh start of the program with a set-up warrior: TPlayerPrefs reads the save once.
        typeof(TPlayerPrefs).GetField("m_PlayerPreference", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, string>());
        TPlayerPrefs.Load("TPlayerPrefs");
        TPlayerPrefs.SetBool("ON_SETUP", true);
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        DHGlobal.m_LoadingSceneName = null;
        DHGlobal.g_bSceneLoading = false;
        System.Console.SetOut(new System.IO.StreamWriter("/tmp/modes_dbg.log", true) { AutoFlush = true }); //DBG
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>A companion picked in the boss raid lobby's list, as its row announces it.</summary>
    static void PickCompanion(int name)
    {
        DHNotificationCenter.instance.PostNotification("OnUpdateInfo", new PLAYER_LIST { playrname = name, PlayerLv = 10, bSelected = true });
    }

    [Fact]
    public void BossRaidWithTwoCompanionsGoesToTheBossScene()
    {
        Load("DHBossRaidLobby");
        SingltonBase<DHGlobal>.Instance.g_BossStageIndex = 7;
        PickCompanion(1);
        PickCompanion(2);
        HostInput.Click("OnGotoBossRaid");
        Assert.Equal("DHSingleBossBattle_7", DHGlobal.m_LoadingSceneName);
        Assert.Equal(2, SingltonBase<DHGlobal>.Instance.PlayerLists.Count);
        Assert.Equal(eMode.HERO, SingltonBase<DHGlobal>.Instance.g_eStageGameMode);
    }

    [Fact]
    public void BossRaidRefusesWithOneCompanion()
    {
        Load("DHBossRaidLobby");
        PickCompanion(1);
        HostInput.Click("OnGotoBossRaid");
        Engine.RunFrames(2);
        Assert.Equal("DHBossRaidLobby", Scene);
        Assert.True(Object.FindObjectOfType<DHBossRaidLobbyManager>().m_PopUp.activeSelf);
        Assert.Empty(SingltonBase<DHGlobal>.Instance.PlayerLists);
    }

    [Fact]
    public void ExploreModeStartsARandomChapterStage()
    {
        Load("ExploreModeLobby");
        HostInput.Click("OnGotoExplore");
        Assert.Equal(1, TPlayerPrefs.GetInt("adven_cnt", 0));
        Assert.True(TPlayerPrefs.GetBool("ExplodeWorking", false));
        Assert.Equal(eGameMode.EXPLORE_FOR_PET, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        Assert.StartsWith("DHChapter", DHGlobal.m_LoadingSceneName);
    }

    [Fact]
    public void DefenceStageListOpensOnlyUnlockedStages()
    {
        Load("DefStageListScene");
        HostInput.Click("OnStageNumber", "2");
        Engine.RunFrames(2);
        Assert.Equal("DefStageListScene", Scene);
        HostInput.Click("OnStageNumber", "1");
        Engine.RunFrames(2);
        Assert.Equal("DFBattlefield_1", Scene);
        Assert.Equal(1, TPlayerPrefs.GetInt("CurrentdFStage", 0));
        Assert.Equal(eGameMode.DF_BATTLE_FIELD, SingltonBase<DHGlobal>.Instance.g_eGameMode);
    }

    [Fact]
    public void PvpEntryByKeyMatchesAnOpponentAndStartsTheBattle()
    {
        TPlayerPrefs.SetInt("enterkey", 3);
        Load("PVP_LobbyScene");
        HostInput.Click("GotoPvpByKey");
        Assert.Equal(2, TPlayerPrefs.GetInt("enterkey", 0));
        Assert.True(RunUntil(() => Scene == "PVP_EnterScene", 300));
        Assert.True(RunUntil(() => Scene == "PVP_BattleScene", 900));
        Assert.True(TPlayerPrefs.GetInt("pvp_lv", 0) > 0);
    }

    [Fact]
    public void PvpEntryIsRefusedWithoutAKeyOrTenGems()
    {
        TPlayerPrefs.SetInt("enterkey", 0);
        TPlayerPrefs.SetEncryptGem(9);
        Load("PVP_LobbyScene");
        HostInput.Click("GotoPvpByKey");
        HostInput.Click("GotoPvpByGem10");
        Engine.RunFrames(30);
        Assert.Equal("PVP_LobbyScene", Scene);
        Assert.Equal(0, TPlayerPrefs.GetInt("enterkey", -1));
        Assert.Equal(9, TPlayerPrefs.GetEncryptGem());
        Assert.True(Object.FindObjectOfType<PvpLobbyManager>().m_objPvpEnter_Error_PopUp.activeSelf);
    }

    [Fact]
    public void PvpEntryByGemsCostsTen()
    {
        TPlayerPrefs.SetEncryptGem(25);
        Load("PVP_LobbyScene");
        HostInput.Click("GotoPvpByGem10");
        Assert.Equal(15, TPlayerPrefs.GetEncryptGem());
        Assert.True(RunUntil(() => Scene == "PVP_EnterScene", 300));
    }

    /// <summary>The crack of time's "back to the lobby" button on the result screen, pressed (a HUD button).</summary>
    static void PressBackToLobby()
    {
        GameObject button = new GameObject("GotoCrackOfTimeLobby");
        DHUIButtonMessage message = button.AddComponent<DHUIButtonMessage>();
        message.m_EVentType = eEventType.BUTTON;
        message.m_eID = eID.GOTO_CRACK_OF_TIME_LOBBY;
        Engine.RunFrames(1);
        UICamera.Press(button, false);
    }

    [Fact]
    public void CrackOfTimeEndsBackInTownAndCountsTheRun()
    {
        Load("CrackOfTime_Scene");
        Engine.RunFrames(10);
        PressBackToLobby();
        Assert.True(RunUntil(() => Scene == "DHTown_" || Scene == "DHLoaderScene", 60));
        Assert.Equal("DHTown_", DHGlobal.m_LoadingSceneName);
        Assert.Equal(1, TPlayerPrefs.GetInt("m_iJoinTimeAttackCount", 0));
    }

    [Fact]
    public void CrackOfTimeSendsABlackListedPlayerToTheFraudPage()
    {
        TPlayerPrefs.SetBool("black_list", true);
        Load("CrackOfTime_Scene");
        Engine.RunFrames(10);
        PressBackToLobby();
        Assert.True(RunUntil(() => Scene == "FraudScene", 60));
    }

    [Fact]
    public void PvpBattleEndsWithAResult()
    {
        TPlayerPrefs.SetInt("pvp_lv", 4);
        TPlayerPrefs.SetInt("pvp_hp_lv", 280);
        Load("PVP_BattleScene");
        Engine.FrameStep = 0.5f;
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("pvp_0_nwin", 0) + TPlayerPrefs.GetInt("pvp_0_nlose", 0) == 1, 400));
        Assert.True(TPlayerPrefs.GetInt("pvp_0_tscores", 0) > 0);
    }

    [Fact]
    public void EntryKeyRegeneratesOneEvery600SecondsUpToTwenty()
    {
        TPlayerPrefs.SetInt("enterkey", 18);
        Load("DHItemShop");
        // Back from the background with a full 600 s countdown to the next key.
        Engine.SendApplicationPause(true);
        TPlayerPrefs.SetInt("Keytime", 600);
        Engine.SendApplicationPause(false);
        Engine.FrameStep = 1f;
        Engine.RunFrames(590);
        Assert.Equal(18, TPlayerPrefs.GetInt("enterkey", 0));
        Engine.RunFrames(20);
        Assert.Equal(19, TPlayerPrefs.GetInt("enterkey", 0));
        Engine.RunFrames(1800);
        Assert.Equal(20, TPlayerPrefs.GetInt("enterkey", 0));
    }
}
