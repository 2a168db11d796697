using System.Collections.Generic;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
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
        Engine.FrameStep = 1f / 30f;
    }

    public override void Dispose()
    {
        Engine.FrameStep = 1f / 30f;
        base.Dispose();
    }

    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void BossRaidWithTwoPickedCompanionsIsWonAgainstTheBoss()
    {
        StrongHero();
        StartGame();
        TPlayerPrefs.SetInt("max_normal_score1_9", 100);
        Load("DHBossRaidLobby");
        // Only boss stage 1 is open: its attack button opens the companion list.
        HostInput.Click("m_objButton");
        Assert.True(Object.FindObjectOfType<DHBossRaidLobbyManager>().m_Select_Friends.activeSelf);
        HostInput.Click("Hero1");
        HostInput.Click("OnGotoBossRaid");
        Assert.True(Object.FindObjectOfType<DHBossRaidLobbyManager>().m_PopUp.activeSelf);
        HostInput.Click("OnExiPopup");
        HostInput.Click("Hero2");
        HostInput.Click("OnGotoBossRaid");
        Assert.True(RunUntil(() => Scene == "DHSingleBossBattle_1", 300));
        Assert.Equal(eGameMode.SINGLE_BOSS_RAID, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        Assert.Equal(new[] { 1, 2 }, SingltonBase<DHGlobal>.Instance.PlayerLists.ConvertAll(p => p.playrname));
        Assert.Equal(DHStaminaTimer.BOSS_RAID_LIMIT_TIME, TPlayerPrefs.GetInt("BossRaidLimitTime", 0));
        // the boss falls to the sword: the raid is won (its mission counted) and the board leads back to the world map
        UIGameResult board = Board();
        Assert.True(Fight(() => board.m_objExit.activeSelf, 600));
        Assert.Equal(1, TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.TrySingleBossMode_Clear + "_0", 0));
        Assert.False(board.m_objOnceMore.activeSelf);
        Assert.Equal(0, TPlayerPrefs.GetInt("curr_normal_score0_0", 0));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => Scene == "DHWorldMap", 300));
    }


    [Fact]
    public void ExploreLevelIsWonInExploreModeAndItsRecordUploaded()
    {
        StrongHero();
        StartGame();
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        Load("ExploreModeLobby");
        Assert.False(HostInput.Click("BackToLobby"));
        HostInput.Click("OnGotoExploreLv");
        Engine.RunFrames(2);
        Assert.True(HostInput.Click("BackToLobby"));
        Engine.RunFrames(2);
        Assert.Equal("ExploreModeLobby", Scene);
        HostInput.Click("OnGotoExploreLv");
        Engine.RunFrames(2);
        HostInput.Click("OnSelectLv", "1");
        HostInput.Click("OnGotoExplore");
        Assert.Equal(1, TPlayerPrefs.GetInt("adven_cnt", 0));
        Assert.True(RunUntil(() => Scene.StartsWith("DHChapter"), 300));
        Engine.RunFrames(30);
        Assert.Equal(eGameMode.EXPLORE_FOR_PET, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        Assert.True(TPlayerPrefs.GetBool("ExplodeWorking", false));
        // the level's kills call its final boss, whose fall wins the run: the record goes to the explore ranking
        UIGameResult board = Board();
        Assert.True(Fight(() => board.m_objExit.activeSelf, 600));
        Assert.Equal(1, TPlayerPrefs.GetInt("ExploreLv_Last", 0));
        // the champion dropped a soul fragment where it fell, beside the hero, who picks it up once it has settled
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("crackdiamond", 0) > 0, 150));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => Scene == "DHWorldMap", 300));
        Load("ExploreModeLobby");
        HostInput.Click("OnShowPlayer", "Hero7");
        Engine.RunFrames(10);
        Assert.Equal("Hero7", Object.FindObjectOfType<DHVisitExploreModePlayer>().m_uiTitleName.text);
    }

    [Fact]
    public void DefenceStageOneIsPlayedAndLeftForTown()
    {
        StartGame();
        Load("DefStageListScene");
        HostInput.Click("OnStageNumber", "2");
        Engine.RunFrames(2);
        Assert.Equal("DefStageListScene", Scene);
        HostInput.Click("OnStageNumber", "1");
        Engine.RunFrames(2);
        Assert.Equal("DFBattlefield_1", Scene);
        Assert.Equal(1, TPlayerPrefs.GetInt("CurrentdFStage", 0));
        Engine.RunFrames(300);
        Assert.Equal(eGameMode.DF_BATTLE_FIELD, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        HostInput.Click("GAME_TO_PAUSE");
        Engine.RunFrames(1);
        HostInput.Click("GOTO_WORLDMAP");
        Assert.True(RunUntil(() => Scene == "DHLoaderScene", 60));
        Assert.Equal("DHTown_", DHGlobal.m_LoadingSceneName);
    }

    [Fact]
    public void PvpBattleByKeyIsWonWithTheSword()
    {
        SaveOtherPlayersRank("RivalA", 1);
        Post("CheckMyPvPInfo.php", "RivalA");
        StrongHero();
        // armour that stands a few blows of a rival of his level from the bundled table (attack 50 a level)
        TPlayerPrefs.SetFloat("W_PT_HPAdd", 20000f);
        StartGame();
        TPlayerPrefs.SetInt("enterkey", 3);
        // the touch control, as the pause menu keeps it
        TPlayerPrefs.SetInt("SelectedControler", (int)CONTROLTYPE.TOUCH);
        Load("PVP_LobbyScene");
        Engine.RunFrames(10);
        HostInput.Click("OnVisit", "RivalA");
        Engine.RunFrames(10);
        PVPVisitManager visit = Object.FindObjectOfType<PVPVisitManager>();
        Assert.Equal("RivalA", visit.m_uiTitleName.text);
        // a gear slot opens its popup, whose exit closes it
        Assert.False(HostInput.Click("OnExitPopup"));
        Assert.True(HostInput.Click("OnSlot_Helmet"));
        Assert.True(HostInput.Click("OnExitPopup"));
        Assert.False(visit.m_objPopUp.activeSelf);
        HostInput.Click("OnExitFriendView");
        // the reward info opens and closes
        Assert.False(HostInput.Click("OnExittRewardPp"));
        HostInput.Click("RewardInfo");
        Assert.True(HostInput.Click("OnExittRewardPp"));
        Assert.False(Object.FindObjectOfType<PvpLobbyManager>().m_objRewardPp.activeSelf);
        EnterPvpBattle();
        Assert.Equal(2, TPlayerPrefs.GetInt("enterkey", 0));
        // the opponent (a rival of his level from the bundled table) falls to the sword, the hero swinging and rolling at
        // him: a win, scored; the hero stands on the arena's floor throughout
        Transform hero = GameObject.FindGameObjectWithTag("Player").transform;
        float lowest = hero.position.y;
        bool rolled = false;
        Assert.True(Fight(() => Board().m_objExit.activeSelf, 600, () =>
        {
            lowest = Mathf.Min(lowest, hero.position.y);
            rolled = rolled || HostInput.Click("SKILL_POWER_SPEED_MOVE");
        }));
        Assert.True(lowest > -0.1f, "the hero fell to " + lowest);
        Assert.Equal(1, TPlayerPrefs.GetInt("pvp_0_nwin", 0));
        Assert.True(TPlayerPrefs.GetInt("pvp_0_tscores", 0) > 0);
    }

    /// <summary>From the PvP lobby, a key spent on a match, through the matchmaking to the battle.</summary>
    void EnterPvpBattle()
    {
        HostInput.Click("OnEnter");
        HostInput.Click("GotoPvpByKey");
        Assert.True(RunUntil(() => Scene == "PVP_EnterScene", 300));
        Assert.True(RunUntil(() => Scene == "PVP_BattleScene", 900));
    }

    [Fact]
    public void ALevel38HeroOnAnElevenWinStreakMeetsARivalOfTheBundledTablesLastRows()
    {
        ObscuredPrefs.SetInt("p_lv_0", 38);
        StartGame();
        TPlayerPrefs.SetInt("enterkey", 1);
        TPlayerPrefs.SetInt("pvp_0_wins_streak", 11);
        Load("PVP_LobbyScene");
        string log = Printed(EnterPvpBattle);
        // rows 490..499, all at the hero level's cap
        Assert.Equal(120, TPlayerPrefs.GetInt("pvp_lv", 0));
        Assert.DoesNotContain("[error]", log);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void PvpRivalBeatsAStillHeroByHp(int rivalType)
    {
        // the matchmaking draws the second of the saved players nearest the hero's level: a warrior (0) or an archer (1)
        SaveOtherPlayersRank("RivalA", 1, type: rivalType);
        SaveOtherPlayersRank("RivalB", 2, type: rivalType);
        StartGame();
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("PVP_LobbyScene");
        float closest = float.MaxValue;
        Transform hero = null, rival = null;
        string log = Printed(() =>
        {
            EnterPvpBattle();
            hero = GameObject.FindGameObjectWithTag("Player").transform;
            rival = GameObject.FindGameObjectWithTag("enemy").transform;
            // the hero stands still: the rival's blows take all his HP, the loss comes before the clock (90 s) runs out
            Assert.True(RunUntil(() =>
            {
                closest = Mathf.Min(closest, (hero.position - rival.position).magnitude);
                return TPlayerPrefs.GetInt("pvp_0_nlose", 0) == 1;
            }, 900));
        });
        Assert.Equal(rivalType, TPlayerPrefs.GetInt("pvplayer_type", -1));
        Assert.Equal(0f, (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP);
        Assert.Same(rival, hero.GetComponent<DHPlayerManager>().GetHitedByThisEnemey());
        // the warrior walks up to him, the archer shoots from where she stands; no script fails on the way
        Assert.Equal(rivalType == 0, closest < 3f);
        Assert.DoesNotContain("[error]", log);
    }

    [Fact]
    public void AnArcherRivalWhoComesUpToAStillHeroCutsHimWithHerSword()
    {
        // a level-60 hero draws a level-58 archer, who whirls up to him and within 2 units swings her sword
        ObscuredPrefs.SetInt("p_lv_0", 60);
        SaveOtherPlayersRank("RivalA", 59, type: 1);
        SaveOtherPlayersRank("RivalB", 58, type: 1);
        StartGame();
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("PVP_LobbyScene");
        EnterPvpBattle();
        DHPVPSword sword = Object.FindObjectOfType<DHPVPSword>();
        float hp = 0f;
        bool cut = false;
        // his HP falls on a frame her sword is on, before the clock runs out
        Assert.True(RunUntil(() => cut |= hp > (hp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo.fHP) && sword.m_bPlayAttakColider, 2700));
    }

    [Fact]
    public void ARivalsShieldDashDealsHisOwnCriticalNotTheHeros()
    {
        // a level-10 hero, whose gear makes every blow critical (the rival's too: the roll is the hero's), stands still
        // before a level-9 warrior, who cuts him and then dashes with his shield, which stuns him
        ObscuredPrefs.SetInt("p_lv_0", 10);
        SaveOtherPlayersRank("RivalA", 9);
        SaveOtherPlayersRank("RivalB", 10);
        TPlayerPrefs.SetFloat("W_WP_cri_ratio", 100f);
        TPlayerPrefs.SetFloat("W_PT_HPAdd", 20000f);
        StartGame();
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("PVP_LobbyScene");
        EnterPvpBattle();
        UILabel shown = Object.FindObjectOfType<PVPUIManager>().m_PopUpCritical.GetComponent<DHCritical>().m_UIDemage;
        Transform hero = GameObject.FindGameObjectWithTag("Player").transform;
        Assert.True(RunUntil(() => shown.text != "", 900));
        float cut = float.Parse(shown.text);
        Assert.True(RunUntil(() => hero.GetComponentInChildren<DeadTime>() != null, 2700));
        // his own critical adds next to nothing to the dash's blow, as to his sword's
        Assert.InRange(float.Parse(shown.text), cut, cut * 1.5f);
    }

    [Fact]
    public void ANewArchersArrowsStrikeTheWarriorRivalWhoComesUpToHer()
    {
        SaveOtherPlayersRank("RivalA", 1);
        SaveOtherPlayersRank("RivalB", 2);
        EnterPvpBattleAsNewArcher();
        // he comes up to her on the arena's floor, where her arrows, loosed at her chest's height, still meet his body
        Fight(() => PVPCharacterInfo.fPvpCurrentHP < PVPCharacterInfo.PvpHp / 2, 120);
        Assert.True(PVPCharacterInfo.fPvpCurrentHP < PVPCharacterInfo.PvpHp / 2);
    }

    [Fact]
    public void ANewArchersArrowsLowerATableRivalsHpThoughHisDefenceTakesTheWholeBlow()
    {
        // no saved players: the matchmaking draws a rival of her level from the bundled table
        EnterPvpBattleAsNewArcher();
        Assert.True(Fight(() => PVPCharacterInfo.fPvpCurrentHP < PVPCharacterInfo.PvpHp, 120));
    }

    /// <summary>A new program in whose lobby the archer is picked, who spends her entry key on a match.</summary>
    void EnterPvpBattleAsNewArcher()
    {
        StartGame();
        Load("DHLobby");
        Assert.True(HostInput.Click("select_archer"));
        TPlayerPrefs.SetInt("enterkey_1", 1);
        Load("PVP_LobbyScene");
        Engine.RunFrames(10);
        EnterPvpBattle();
    }

    /// <summary>A program started on the save of a set-up archer (the lobby's second hero) of level 60 with a weapon of
    /// attack 1000, who holds three entry keys.</summary>
    void StartAsArcher()
    {
        ObscuredPrefs.SetInt("p_lv_1", 60);
        TPlayerPrefs.SetFloat("wp_atk_1", 1000f);
        TPlayerPrefs.SetBool("g_bSetupArcher", true);
        TPlayerPrefs.SetInt("selectedPlayer", (int)PLAYER.FEMALE_ARCHER);
        TPlayerPrefs.SetString("curPlayername_1", "Archer7");
        TPlayerPrefs.SetInt("enterkey_1", 3);
        StartGame();
        Assert.Equal(PLAYER.FEMALE_ARCHER, DHGlobal.g_CurrentPlayerIndex);
    }

    [Fact]
    public void AnArcherEntersPvpWithHerOwnKeyAndHerMatchEndsOnTheBoard()
    {
        SaveOtherPlayersRank("RivalA", 1);
        Post("CheckMyPvPInfo.php", "RivalA");
        StartAsArcher();
        Load("PVP_LobbyScene");
        Engine.RunFrames(10);
        // the lobby opened her PvP table under her name, after RivalA's
        Assert.Equal("2", Object.FindObjectOfType<DHPVPRank_UIGRID>().uiMyRank.text);
        EnterPvpBattle();
        Assert.Equal(2, TPlayerPrefs.GetInt("enterkey_1", 0));
        // her whirlwind lets her pass through the rival while it spins; after it he is solid again
        Collider rival = Object.FindObjectOfType<PVPPoolManager>().GetObjectList(eID.PVP_PLAYER).GetComponent<Collider>();
        Assert.True(HostInput.Click("ATTACK_WHIRL_WIND"));
        Engine.RunFrames(10);
        Assert.True(rival.isTrigger);
        Assert.True(RunUntil(() => !SingltonBase<DHGlobal>.Instance.m_bWhileWind, 300));
        Assert.False(rival.isTrigger);
        // her arrows strike the rival who walks up to her: the match is won on the board and counted as hers
        Assert.True(Fight(() => Board().m_objExit.activeSelf, 600));
        Assert.Equal(1, TPlayerPrefs.GetInt("pvp_1_nwin", 0));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => Scene == "DHWorldMap", 300));
    }

    [Fact]
    public void AnArchersTimeAttackRunsToItsBoardAndSavesHerRecord()
    {
        StartAsArcher();
        string log = Printed(() =>
        {
            Load("TimeAttackLvScene");
            HostInput.Click("OnSelectLv", "2");
            HostInput.Click("OnGotoCrackOfTime");
            Assert.True(RunUntil(() => Scene == "CrackOfTime_Scene", 300));
            UIGameResult board = Board();
            Assert.True(Fight(() => board.m_objExit.activeSelf, 600));
            Engine.RunFrames(1);
            HostInput.Click("GOTO_CRACK_OF_TIME_LOBBY");
            Assert.True(RunUntil(() => Scene == "DHTown_", 300));
        });
        Assert.DoesNotContain("Exception", log);
        Assert.Equal(2, TPlayerPrefs.GetInt("TimeAtkLv_Last_1", 0));
        Assert.True(TPlayerPrefs.GetInt("tm_killcount_1", 0) > 5);
    }

    [Fact]
    public void AnArchersExploreWinRecordsHerLevelAndHerHealth()
    {
        StartAsArcher();
        Load("ExploreLvScene");
        HostInput.Click("OnSelectLv", "1");
        // a map other than the warrior's explore test draws (a run never draws the map of the run before)
        UnityEngine.Random.InitState(2);
        HostInput.Click("OnGotoExplore");
        Assert.True(RunUntil(() => Scene.StartsWith("DHChapter"), 300));
        UIGameResult board = Board();
        Assert.True(Fight(() => board.m_objExit.activeSelf, 600));
        Assert.Equal(1, TPlayerPrefs.GetInt("ExploreLv_Last_1", 0));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_MENU");
        Assert.True(RunUntil(() => Scene == "DHWorldMap", 300));
        // her record in the explore ranking shows her health
        Load("ExploreModeLobby");
        HostInput.Click("OnShowPlayer", "Archer7");
        Engine.RunFrames(10);
        Assert.EndsWith("]" + (int)TPlayerPrefs.GetFloat("total_hp_1", 0f), Object.FindObjectOfType<DHVisitExploreModePlayer>().m_uiShowLife.text);
    }

    [Fact]
    public void AnArchersOwnClearOfStageOneNineOpensHerFirstBossRaid()
    {
        StartAsArcher();
        TPlayerPrefs.SetInt("max_normal_score1_9_1", 3);
        Load("DHBossRaidLobby");
        Assert.True(HostInput.Click("m_objButton"));
        HostInput.Click("Hero1");
        HostInput.Click("Hero2");
        HostInput.Click("OnGotoBossRaid");
        Assert.True(RunUntil(() => Scene == "DHSingleBossBattle_1", 300));
    }

    [Fact]
    public void PvpEntryIsRefusedWithoutAKeyOrTenGems()
    {
        TPlayerPrefs.SetInt("enterkey", 0);
        TPlayerPrefs.SetEncryptGem(9);
        Load("PVP_LobbyScene");
        PvpLobbyManager lobby = Object.FindObjectOfType<PvpLobbyManager>();
        Assert.False(HostInput.Click("GotoPvpByAds1"));
        HostInput.Click("OnEnter");
        HostInput.Click("GotoPvpByKey");
        HostInput.Click("OnExitPopUp_Error");
        HostInput.Click("GotoPvpByGem10");
        Assert.True(HostInput.Click("Notic_OK"));
        Assert.False(lobby.m_objPvpEnter_Error_PopUp.activeSelf);
        // no ad is ever ready: the ad entrance leaves the lobby as it is; the entry popup's close
        Assert.True(HostInput.Click("GotoPvpByAds1"));
        Assert.True(HostInput.Click("OnExitPopUp_PVP"));
        Engine.RunFrames(30);
        Assert.Equal("PVP_LobbyScene", Scene);
        Assert.Equal(0, TPlayerPrefs.GetInt("enterkey", -1));
        Assert.Equal(9, TPlayerPrefs.GetEncryptGem());
        Assert.False(lobby.m_objPvpEnterPopup.activeSelf);
    }

    [Fact]
    public void ASeasonThatTurnedOverEndsTheHerosPvpRecordInTheLobby()
    {
        // the server last saw the hero's table in its first season: the lobby keeps his wins as his best and starts anew
        using GameServer.GameServerStandIn server = ServerWith("{ \"pvpSeasons\": { \"Hero7\": 0 } }");
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        TPlayerPrefs.SetInt("pvp_0_nwin", 3);
        Load("PVP_LobbyScene");
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("pvp_0_nwin", -1) == 0, 100));
        Assert.Equal(3, TPlayerPrefs.GetInt("pvp_0_bestnwin", 0));
    }

    [Fact]
    public void PvpEntryByGemsCostsTen()
    {
        TPlayerPrefs.SetEncryptGem(25);
        Load("PVP_LobbyScene");
        HostInput.Click("OnEnter");
        HostInput.Click("GotoPvpByGem10");
        Assert.Equal(15, TPlayerPrefs.GetEncryptGem());
        Assert.True(RunUntil(() => Scene == "PVP_EnterScene", 300));
        // the way back, in the countdown to the battle (after the matchmaking has read the bundled table, a row a frame),
        // gives a key and stays in the lobby
        Assert.True(RunUntil(() => Object.FindObjectOfType<PvpLobbyEnterManager>().m_uiReadyTimer.text == "1", 900));
        Engine.RunFrames(20);
        Assert.True(HostInput.Click("OnExitToLobby"));
        Assert.True(RunUntil(() => Scene == "PVP_LobbyScene", 300));
        Engine.RunFrames(150);
        Assert.Equal("PVP_LobbyScene", Scene);
        Assert.Equal(1, TPlayerPrefs.GetInt("enterkey", 0));
    }

    [Fact]
    public void TimeAttackRunAtTheChosenStepSavesItsRecord()
    {
        SaveOtherPlayersRank("RivalA", 3, "SaveTimeAttackRank_AOS.php");
        // a strong hero
        StrongHero();
        StartGame();
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        Load("DHCrackOfTimeLobby");
        Engine.RunFrames(10);
        HostInput.Click("OnRightArrow");
        Assert.Equal("(1/1)", Object.FindObjectOfType<DHCrackOfTimeLobby>().m_iuCounttext.text);
        HostInput.Click("OnShowPlayer", "RivalA");
        Engine.RunFrames(10);
        Assert.Equal("RivalA", Object.FindObjectOfType<DHVisitTimeAttackPlayer>().m_uiTitleName.text);
        Assert.True(HostInput.Click("OnSlot_WP"));
        Assert.True(HostInput.Click("OnExitPopup"));
        Assert.False(HostInput.Click("OnLeftArrow"));
        HostInput.Click("OnExitFriendView");
        Assert.True(HostInput.Click("OnLeftArrow"));
        HostInput.Click("OnGotoCrackOfTime");
        Engine.RunFrames(2);
        Assert.True(HostInput.Click("BackToLobby"));
        Engine.RunFrames(2);
        Assert.Equal("DHCrackOfTimeLobby", Scene);
        HostInput.Click("OnGotoCrackOfTime");
        Engine.RunFrames(2);
        Assert.Equal("TimeAttackLvScene", Scene);
        HostInput.Click("OnSelectLv", "3");
        HostInput.Click("OnGotoCrackOfTime");
        Assert.True(RunUntil(() => Scene == "CrackOfTime_Scene", 300));
        Assert.Equal(eGameMode.CRACK_OF_TIME, SingltonBase<DHGlobal>.Instance.g_eGameMode);
        // The sword against the waves until the 90 s round ends; the board's way back saves the record (more than 5 kills).
        UIGameResult board = Board();
        Assert.True(Fight(() => board.m_objExit.activeSelf, 600));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_CRACK_OF_TIME_LOBBY");
        Assert.True(RunUntil(() => Scene == "DHTown_", 300));
        Assert.Equal(3, TPlayerPrefs.GetInt("TimeAtkLv_Last", 0));
        Assert.True(TPlayerPrefs.GetInt("tm_killcount", 0) > 5);
        Assert.Equal(1, TPlayerPrefs.GetInt("m_iJoinTimeAttackCount", 0));
    }

    [Fact]
    public void CrackOfTimeSendsABlackListedPlayerToTheFraudPage()
    {
        TPlayerPrefs.SetBool("black_list", true);
        Load("CrackOfTime_Scene");
        UIGameResult board = Board();
        Engine.FrameStep = 0.5f;
        Assert.True(RunUntil(() => board.m_objExit.activeSelf, 400));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_CRACK_OF_TIME_LOBBY");
        Assert.True(RunUntil(() => Scene == "FraudScene", 60));
    }

    [Fact]
    public void BossRaidCompanionsTakeTheFieldAndStrikeTheBoss()
    {
        StartGame();
        TPlayerPrefs.SetInt("max_normal_score1_9", 100);
        Load("DHBossRaidLobby");
        HostInput.Click("m_objButton");
        HostInput.Click("Hero1");
        HostInput.Click("Hero2");
        HostInput.Click("OnGotoBossRaid");
        Assert.True(RunUntil(() => Scene == "DHSingleBossBattle_1", 300));
        DHPlayerAIManager[] companions = Object.FindObjectsOfType<DHPlayerAIManager>();
        Assert.Equal(new[] { ePlayerAI_UNIQUE.ONE, ePlayerAI_UNIQUE.TWO }, System.Array.ConvertAll(companions, c => c.m_ePlayerAI_Unique));
        // the hero stands still: the boss's health falls to the companions' swords
        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyGauge>() != null && Object.FindObjectOfType<EnemyGauge>().GetComponent<UISlider>().value < 1f, 900));
    }

    [Fact]
    public void BossRaidLobbyShowsItsNoWifiSignOffline()
    {
        Application.InternetReachabilitySetting = NetworkReachability.NotReachable;
        try
        {
            Load("DHBossRaidLobby");
            Engine.RunFrames(90);
            Assert.True(Object.FindObjectOfType<DHBossRaidLobbyManager>().m_sprNoWifi.enabled);
        }
        finally { Application.InternetReachabilitySetting = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    /// <summary>A hero of level 60 with a weapon of attack 1000 equipped (the save the inventory keeps).</summary>
    static void StrongHero()
    {
        ObscuredPrefs.SetInt("p_lv_0", 60);
        TPlayerPrefs.SetFloat("W_WP_Atk", 1000f);
    }

    static UIGameResult Board() { return Object.FindObjectOfType<UIGameResult>(); }

    /// <summary>Taps the hero's attack button every few frames until the condition holds (and checks the field each time).</summary>
    static bool Fight(System.Func<bool> until, int taps, System.Action check = null)
    {
        for (int i = 0; i < taps && !until(); i++)
        {
            HostInput.Click("ATTACK_HOR_RIGHT");
            Engine.RunFrames(5);
            check?.Invoke();
        }
        return until();
    }

    [Fact]
    public void ExploreDrawsAndTimeAttackLayoutsSpawnEnemiesWithTheirAI()
    {
        StrongHero();
        StartGame();
        var seen = new HashSet<string>();
        var explore = new HashSet<string> { "E_Gordo(Clone)", "E_goat(Clone)", "E_ChampBoss_BigBat_EX(Clone)", "E_ChampBoss_Butcher_EX(Clone)" };
        // each enemy on the field is its prefab's copy with its AI
        System.Action check = () =>
        {
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
                if (t.parent == null && (t.name.StartsWith("E_") || t.name.StartsWith("Enemy_")) && seen.Add(t.name))
                    Assert.True(t.GetComponent<EnemyAIBase>() != null, t.name + " has no AI");
        };
        string log = Printed(() =>
        {
            // explore runs with different seeds until their lines have drawn the gordo and the goat and their champions the big
            // bat and the butcher (a run in the first stage skips its tutorial, one in a boss map taps through its talk)
            for (int seed = 1; seed <= 30 && !seen.IsSupersetOf(explore); seed++)
            {
                Load("ExploreLvScene");
                HostInput.Click("OnSelectLv", "1");
                UnityEngine.Random.InitState(seed);
                HostInput.Click("OnGotoExplore");
                Assert.True(RunUntil(() => Scene.StartsWith("DHChapter"), 300));
                UIGameResult board = Board();
                Assert.True(Fight(() => board.m_objExit.activeSelf, 900, () => { check(); Engine.Tap(Vector2.zero); HostInput.Click("OnSkipTutorial"); }));
            }
            // the time-attack layouts, each opened by the furthest chapter cleared
            for (int layout = 1; layout <= 5; layout++)
            {
                TPlayerPrefs.SetBool("chap_normal_" + layout + "_9", true);
                Load("TimeAttackLvScene");
                HostInput.Click("OnSelectLv", layout.ToString());
                HostInput.Click("OnGotoCrackOfTime");
                Assert.True(RunUntil(() => Scene == "CrackOfTime_Scene", 300));
                UIGameResult board = Board();
                Assert.True(Fight(() => board.m_objExit.activeSelf, 600, check));
            }
        });
        Assert.DoesNotContain("Exception", log);
        Assert.Superset(explore, seen);
        Assert.Superset(new HashSet<string> { "E_Skeleton_Warrior(Clone)", "E_Infernal_Dog_Red(Clone)", "E_Bat_Blue(Clone)", "E_Gordo_MiddleBoss(Clone)",
            "E_Goat_Boss(Clone)", "E_MiddlBoss_MaskMonster(Clone)" }, seen);
    }

    [Fact]
    public void EntryKeyRegeneratesOneEvery600SecondsUpToTwenty()
    {
        Load("DHItemShop");
        // Back from the background with 18 keys and a full 600 s countdown to the next one.
        Engine.SendApplicationPause(true);
        TPlayerPrefs.SetInt("enterkey", 18);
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

    [Fact]
    public void EntryKeysComeBackForTheTimeAwayAfterAPause()
    {
        Load("DHItemShop");
        Engine.SendApplicationPause(true);
        // Paused 20 minutes ago (stored as seconds since 2015-01-01) with a full countdown and 10 keys.
        int now = (int)(System.DateTime.Now.ToLocalTime() - new System.DateTime(2015, 1, 1).ToLocalTime()).TotalSeconds;
        TPlayerPrefs.SetInt("PauseTime", now - 1200);
        TPlayerPrefs.SetInt("Keytime", 600);
        TPlayerPrefs.SetInt("enterkey", 10);
        Engine.SendApplicationPause(false);
        Assert.Equal(12, TPlayerPrefs.GetInt("enterkey", 0));
        // 25 minutes away: one key at 10 minutes, one at 20, 5 minutes towards the next
        Engine.SendApplicationPause(true);
        TPlayerPrefs.SetInt("PauseTime", now - 1500);
        TPlayerPrefs.SetInt("Keytime", 600);
        TPlayerPrefs.SetInt("enterkey", 10);
        Engine.SendApplicationPause(false);
        Assert.Equal(12, TPlayerPrefs.GetInt("enterkey", 0));
        Assert.InRange(DHStaminaTimer.GetCurrentSeconde(), 298, 300);
    }

    /// <summary>Another player's record, as their game uploads it (SAVE_RANK_DATA, SAVE_TIME_ATTACK_MODE...).</summary>
    void SaveOtherPlayersRank(string name, int level, string php = "SaveScoreWorldRank_AOS.php", int type = 0)
    {
        using (var http = new System.Net.Http.HttpClient())
        {
            var form = new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string>
                { { "name", name }, { "player_lv", level.ToString() }, { "hm_lv", "1" }, { "wp_lv", "1" }, { "atk_score", "90" }, { "def_score", "40" }, { "hp", "250" },
                  { "chpter", "2" }, { "kill_count", "30" }, { "player_type", type.ToString() }, { "country_code", "USA" } });
            http.PostAsync(Server.Url + "/db_bloodwarrior/aos/" + php, form).Result.EnsureSuccessStatusCode();
        }
    }

    /// <summary>Another player's request, as their game sends it (e.g. CHECK_PVP_MYTABLE, which opens their PvP table).</summary>
    void Post(string php, string name)
    {
        using (var http = new System.Net.Http.HttpClient())
            http.PostAsync(Server.Url + "/db_bloodwarrior/" + php, new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string> { { "name", name } }))
                .Result.EnsureSuccessStatusCode();
    }

    [Fact]
    public void PvpLobbyListsThePvpPlayersWithLevelAndCountryAndMyRank()
    {
        SaveOtherPlayersRank("RivalA", 7);
        Post("CheckMyPvPInfo.php", "RivalA");
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        Load("PVP_LobbyScene");
        Engine.RunFrames(10);
        DHPVPRankElement row = Object.FindObjectOfType<DHPVPRankElement>();
        Assert.Equal("RivalA", row.uiLablName.text);
        Assert.Equal("Lv.7", row.uiRankNo.text);
        Assert.Equal("USA", row.m_sprNation.spriteName);
        // the lobby opened my PvP table, after RivalA's
        Assert.Equal("2", Object.FindObjectOfType<DHPVPRank_UIGRID>().uiMyRank.text);
    }

    [Fact]
    public void PvpMatchmakingPicksAnotherPlayersSavedSnapshot()
    {
        SaveOtherPlayersRank("RivalA", 1);
        SaveOtherPlayersRank("RivalB", 2);
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        Load("PVP_EnterScene");
        Assert.True(RunUntil(() => Scene == "PVP_BattleScene", 900));
        Assert.Equal("RivalB", TPlayerPrefs.GetString("pvp_nm_lv", ""));
        Assert.Equal(2, TPlayerPrefs.GetInt("pvp_lv", 0));
        Assert.Equal(90f, TPlayerPrefs.GetFloat("pvp_total_atk", 0f));
    }

    [Fact]
    public void PvpMatchmakingWhoseOnlyDrawableSnapshotIsTheHerosOwnStillStartsAMatch()
    {
        // the nearest saved players are RivalA, never drawn as the reply's first record, and the hero himself
        SaveOtherPlayersRank("RivalA", 1);
        SaveOtherPlayersRank("Hero7", 1);
        StartGame();
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        TPlayerPrefs.SetInt("enterkey", 1);
        Load("PVP_LobbyScene");
        // the matchmaking does not wait for good on a draw that only lands on him: the match starts
        EnterPvpBattle();
    }
}
