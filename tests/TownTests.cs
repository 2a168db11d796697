/*
 * Drives the town and world-map scenes through the test host, checking what each button and walk
 * leads to. Each test boots the game, writes the player prefs it needs, loads a scene by name, and
 * then steers it with clicks, taps, queued keys and counted frames. It then asserts on the active
 * scene's name, on whether popups are active, and on values read back from the prefs. Warrior has
 * to run first, since it boots the game and sets the player index, and LoadTown and LoadWorldMap
 * build on it. Walk and RunUntil wait for a condition within a frame budget, so a false result
 * means it did not hold in that many frames.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The base class GameTest supplies StartGame, Load, RunUntil and Printed, which the setup helpers
/// and tests below rely on.
/// </summary>
public class TownTests : GameTest
{
    /// <summary>The game's globals as the boot leaves them (kept across scenes), then the warrior.</summary>
    void Warrior()
    {
        StartGame();
        // The index is set after StartGame has run, so the warrior is the hero the next scene load
        // sees.
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
    }

    /// <summary>A hero who has seen the intro and finished the town tutorial, standing in the town.</summary>
    void LoadTown(bool tutorDone = true)
    {
        Warrior();
        TPlayerPrefs.SetBool("tutor_Intro", true);
        // Passing false leaves the town tutorial to run on load, which the tutorial test needs;
        // every other caller gets a finished tutorial.
        TPlayerPrefs.SetBool("tutor_town", tutorDone);
        Load("DHTown_");
        // Five frames give the town time to start before tests look up DHTownUIManager with
        // FindObjectOfType.
        Engine.RunFrames(5);
    }

    /// <summary>
    /// Each wait in this class compares this name with a scene-name literal.
    /// </summary>
    static string Scene() { return SceneManager.GetActiveScene().name; }

    [Fact]
    public void IntroStorySkippedThroughByItsButtonMarksItSeenAndGoesToTown()
    {
        Warrior();
        TPlayerPrefs.SetBool("tutor_Intro", false);
        Load("DHIntroScene");
        // The loop clicks OnSkip and runs 20 frames each time, for at most 80 rounds (1600
        // frames). It stops as soon as the town is active, so it does not assume one skip is
        // enough.
        for (int i = 0; i < 80 && Scene() != "DHTown_"; i++)
        {
            HostInput.Click("OnSkip");
            Engine.RunFrames(20);
        }
        Assert.Equal("DHTown_", Scene());
        // The read defaults to false, so this passes only if the intro wrote the flag.
        Assert.True(TPlayerPrefs.GetBool("tutor_Intro", false));
    }

    /// <summary>Taps a nav button and runs frames until the hero has walked into that place and it opened.</summary>
    bool Walk(string nav, System.Func<bool> opened)
    {
        HostInput.Click(nav);
        // This allows up to 300 frames for the walk and the popup, and returns false if the popup
        // never opened.
        return RunUntil(opened, 300);
    }

    [Fact]
    public void NavButtonsWalkTheHeroIntoEachPlaceThatOpensItsPopup()
    {
        LoadTown();
        DHTownUIManager ui = Object.FindObjectOfType<DHTownUIManager>();
        Assert.True(Walk("GotoPostOfficeNav", () => ui.m_objMailBox.activeSelf));
        Assert.True(HostInput.Click("OnExitMailBoxList"));
        Assert.False(ui.m_objMailBox.activeSelf);
        Assert.True(Walk("GotoMissionNav", () => ui.m_objMissionList.activeSelf));
        // The mail box's exit can't be clicked now because that popup is already closed, so the
        // mission list is the only one open.
        Assert.False(HostInput.Click("OnExitMailBoxList"));
        Assert.True(HostInput.Click("OnExitMissionList"));
        Assert.False(ui.m_objMissionList.activeSelf);
        Assert.True(Walk("OnGotoSmith", () => ui.m_objSmithyPopup.activeSelf));
        Assert.True(Walk("GotoPortalNav", () => ui.m_objPortal.activeSelf));
        // Walking to the portal also closed the smithy popup that was open.
        Assert.False(ui.m_objSmithyPopup.activeSelf);
        // the hero stands on the town's ground, inside the portal's zone, and the panel stays open
        Engine.RunFrames(600);
        Assert.True(ui.m_objPortal.activeSelf);
        Assert.True(Walk("GotoWorldMapNav", () => ui.m_objWorldMapPopup.activeSelf));
        // the gate's popup is the stage entry panel, with the town's texts
        Assert.Equal(ui.GetComponent<DHTownLoadText>().GetList(eTownTxt.START), ui.m_objWorldMapPopup.GetComponent<DHTownJoinGame>().m_uiStart.text);
        // Clicking OnGotoWorldMap on the open gate popup loads DHWorldMap, which the next line
        // waits 30 frames for.
        HostInput.Click("OnGotoWorldMap");
        Assert.True(RunUntil(() => Scene() == "DHWorldMap", 30));
    }

    [Fact]
    public void WalkingIntoTheShopOrTheInventoryGoesInAndComesBackAtTheDoor()
    {
        LoadTown();
        Assert.True(Walk("GotoItemShopNav", () => Scene() == "DHItemShop"));
        HostInput.Click("OnExitItemShop");
        Assert.True(RunUntil(() => Scene() == "DHTown_", 60));
        // Running 600 frames after returning checks that the hero, standing at the shop door, does
        // not walk straight back into the shop.
        Engine.RunFrames(600);
        Assert.Equal("DHTown_", Scene());
        Assert.True(Walk("GotoInvetoryNav", () => Scene() == "DHInventoryScene"));
        // Escape is queued and given two frames before OnExitGame is clicked, the same order the
        // jump-button test uses.
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        HostInput.Click("OnExitGame");
        Assert.True(RunUntil(() => Scene() == "DHTown_", 60));
        Engine.RunFrames(600);
        Assert.Equal("DHTown_", Scene());
        // from the inventory's door the hero walks on to the other places
        DHTownUIManager ui = Object.FindObjectOfType<DHTownUIManager>();
        Assert.True(Walk("GotoPostOfficeNav", () => ui.m_objMailBox.activeSelf));
        Assert.True(Walk("GotoWorldMapNav", () => ui.m_objWorldMapPopup.activeSelf));
    }

    [Fact]
    public void ShopAndInventoryButtonsJumpFromTown()
    {
        LoadTown();
        // The flag is set to true first, so only a fresh answer from the server can turn it false.
        TPlayerPrefs.SetBool("black_list", true);
        HostInput.Click("GOTO_ITEMSHOP_DEFAULT");
        Assert.True(RunUntil(() => Scene() == "DHItemShop", 30));
        // the way to the shop asks the server's black list again: this player is not on it
        Assert.True(RunUntil(() => !TPlayerPrefs.GetBool("black_list", true), 60));

        // The town is reloaded, which boots the game again, before the inventory jump is tested.
        LoadTown();
        // The singleton is kept so that Assert.Same can show, by reference, that the inventory
        // round trip did not replace DHGlobal.
        DHGlobal global = SingltonBase<DHGlobal>.Instance;
        HostInput.Click("WANT_TO_INVENTORY");
        Assert.True(RunUntil(() => Scene() == "DHInventoryScene", 30));
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        HostInput.Click("OnExitGame");
        Assert.True(RunUntil(() => Scene() == "DHTown_", 60));
        Assert.Same(global, SingltonBase<DHGlobal>.Instance);
    }

    [Fact]
    public void PetStoreOpensFromLevelFiveOnly()
    {
        LoadTown();
        GameObject popup = Object.FindObjectOfType<DHTownUIManager>().m_objPetStorePopup;
        // The jump button can't be clicked until the pet store popup is open, so the hero has to
        // walk there first.
        Assert.False(HostInput.Click("GOTO_PETSTORE"));
        Assert.True(Walk("GotoPetStoreNav", () => popup.activeSelf));

        // Below level five, the pet store jump closes the popup and the hero stays in town.
        ObscuredPrefs.SetInt("p_lv_0", 4);
        Engine.RunFrames(1);
        HostInput.Click("GOTO_PETSTORE");
        Engine.RunFrames(5);
        Assert.False(popup.activeSelf);
        Assert.Equal("DHTown_", Scene());
        // Once the popup is closed, its button is no longer clickable.
        Assert.False(HostInput.Click("GOTO_PETSTORE"));

        // At level five, walking there again reopens the popup, and the same button now loads
        // BWPetStoreScene.
        ObscuredPrefs.SetInt("p_lv_0", 5);
        Assert.True(Walk("GotoPetStoreNav", () => popup.activeSelf));
        Engine.RunFrames(1);
        HostInput.Click("GOTO_PETSTORE");
        Assert.True(RunUntil(() => Scene() == "BWPetStoreScene", 30));
    }

    [Fact]
    public void TownTutorialWalksANewHeroThroughTheTownToTheWorldMapAndItsMemberId()
    {
        LoadTown(false);
        // a tap for each page, a nav button where Sara points at a place; the hero's arrival turns her page
        string[] steps = { "", "GotoItemShopNav", "", "", "GotoPortalNav", "", "", "", "", "", "", "", "GotoPetStoreNav", "", "", "",
            "GotoPostOfficeNav", "", "GotoInvetoryNav", "", "", "GotoMissionNav", "", "", "GotoWorldMapNav", "" };
        // There are 26 steps, 19 taps and 7 nav clicks. A tap at the screen origin gets 20 frames
        // and a walk gets 150, so the whole script runs 19×20 + 7×150 = 1430 frames.
        foreach (string step in steps)
        {
            if (step.Length == 0) Engine.Tap(Vector2.zero);
            else HostInput.Click(step);
            Engine.RunFrames(step.Length == 0 ? 20 : 150);
        }
        Assert.True(RunUntil(() => Scene() == "DHWorldMap", 60));
        // Finishing the tutorial writes tutor_town; the read defaults to false, so the flag must
        // really be stored.
        Assert.True(TPlayerPrefs.GetBool("tutor_town", false));
        HostInput.Click("OnBackToTown");
        Assert.True(RunUntil(() => Scene() == "DHTown_", 60));
        // After returning from the world map, a positive mem_id must be stored within 120 frames.
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("mem_id", 0) > 0, 120));
    }

    [Fact]
    public void PortalRefusesTheLockedModesOfANewHeroAndOpensThemAfterStageOneNine()
    {
        LoadTown();
        DHTownUIManager ui = Object.FindObjectOfType<DHTownUIManager>();
        Assert.True(Walk("GotoPortalNav", () => ui.m_objPortal.activeSelf));
        // With no stage cleared, none of the three mode buttons leaves the town.
        foreach (string mode in new[] { "OnBossRaidMode", "OnTimeAttackMode", "OnExploreMode" })
            HostInput.Click(mode);
        Engine.RunFrames(10);
        Assert.Equal("DHTown_", Scene());

        // Both prefs are written before the town is reloaded, so they are in place when the portal
        // is opened again.
        TPlayerPrefs.SetInt("curr_normal_score1_9", 100);
        TPlayerPrefs.SetInt("BossRaidLimitTime", 60);
        LoadTown();
        ui = Object.FindObjectOfType<DHTownUIManager>();
        Assert.True(Walk("GotoPortalNav", () => ui.m_objPortal.activeSelf));
        HostInput.Click("OnBossRaidMode");
        Engine.RunFrames(10);
        // With BossRaidLimitTime at 60, the boss raid still keeps the hero in town, while time
        // attack now opens DHCrackOfTimeLobby.
        Assert.Equal("DHTown_", Scene());
        HostInput.Click("OnTimeAttackMode");
        Assert.True(RunUntil(() => Scene() == "DHCrackOfTimeLobby", 60));
    }

    [Fact]
    public void RankAndDefenceFromTheTownMenuAndSkillsAndPvpFromTheWorldMapComeBack()
    {
        LoadTown();
        // Each entry gives the button, the scene it should load (empty means walk to the gate),
        // the exit button, and the scene to return to. The order matters: the skill and PvP
        // entries start from the world map that the third entry reaches, and they come back to it.
        foreach (string[] entry in new[] { new[] { "GotoHeroRank", "DHRankScene", "onExitRankView", "DHTown_" },
            new[] { "GotoDefenceMode", "DefStageListScene", "OnBackToTown", "DHTown_" }, new[] { "GotoWorldMapNav", "", "OnGotoWorldMap", "DHWorldMap" },
            new[] { "OnGotoSkill", "SkillScene", "OnExitPetStore", "DHWorldMap" }, new[] { "OnGotoPvp", "PVP_LobbyScene", "onExitPvpLobby", "DHWorldMap" } })
        {
            // The entry's button name is the assertion message, to point at the failing entry. For
            // the gate entry, Walk uses a condition that never holds, so it spends the full 300
            // frames and its result is ignored.
            if (entry[1].Length > 0) Assert.True(HostInput.Click(entry[0]) && RunUntil(() => Scene() == entry[1], 120), entry[0]);
            else Walk(entry[0], () => false);
            // Every entry in the table has an exit button, so this click always happens.
            if (entry[2].Length > 0) HostInput.Click(entry[2]);
            Assert.True(RunUntil(() => Scene() == entry[3], 120), entry[2]);
        }
    }

    /// <summary>In the town with the three daily missions done, the hero walks to the mission board, which opens.</summary>
    DHTownUIManager WalkToTheMissionBoardWithTheDailiesDone()
    {
        LoadTown();
        // This sets ms_all_1_0, ms_all_2_0 and ms_all_3_0 to 100 before the board is opened.
        for (int i = 1; i <= 3; i++)
            TPlayerPrefs.SetInt("ms_all_" + i + "_0", 100);
        DHTownUIManager ui = Object.FindObjectOfType<DHTownUIManager>();
        Assert.True(Walk("GotoMissionNav", () => ui.m_objMissionList.activeSelf));
        return ui;
    }

    [Fact]
    public void MissionBoardListsItsMissionsAndCountsTheDailyOnesDone()
    {
        DHTownUIManager ui = WalkToTheMissionBoardWithTheDailiesDone();
        Engine.RunFrames(2);
        // The board must show at least four BWMissionItem entries.
        Assert.True(ui.m_objMissionList.GetComponentsInChildren<BWMissionItem>().Length >= 4);
        // The three dailies set to 100 make the DayMission_Clear counter read exactly 3.
        Assert.Equal(3, TPlayerPrefs.GetInt("ms_all_" + (int)eMISSION_NAME.DayMission_Clear + "_0", 0));
    }

    [Fact]
    public void DailyClearAllRewardIsMailedOnceAndReportedToTheServer()
    {
        DHTownUIManager ui = WalkToTheMissionBoardWithTheDailiesDone();
        Assert.True(Walk("GotoPostOfficeNav", () => ui.m_objMailBox.activeSelf));
        Assert.True(Walk("GotoMissionNav", () => ui.m_objMissionList.activeSelf));
        // the hero left the mail box: it closed, and its mail can't be taken from here
        Assert.False(ui.m_objMailBox.activeSelf);
        // Click returns false because the mail box is closed, so the mail can't be taken here.
        Assert.False(HostInput.Click("OnReceiveMail", "DayMission_Clear"));
        // Opening the board a second time still leads to exactly one AddMissionDone report.
        Assert.True(RunUntil(() => Server.ReportCount("AddMissionDone") == 1, 60));
        // Assert.Single shows that only one DayMission_Clear mail exists, even though the board
        // was opened twice.
        Assert.Single(SingltonBase<DHGlobal>.Instance.g_MailBoxList.g_MailBoxElementList, m => m.MissionName == eMISSION_NAME.DayMission_Clear);
    }

    [Fact]
    public void TownHudSwitchesTheSoundEffectsAndTheControls()
    {
        LoadTown();
        // The HUD button must be clickable before the toggles below are tried.
        Assert.True(HostInput.Click("OnGotoRenrevia"));
        // The current value is read first, so the check works whichever way the flag started.
        bool effects = TPlayerPrefs.GetBool("ON_SND_EF", false);
        HostInput.Click("FX_EF_ON_OFF");
        Assert.Equal(!effects, TPlayerPrefs.GetBool("ON_SND_EF", false));
        // The two control buttons are pressed in turn, so each one is shown to set its own
        // CONTROLTYPE.
        HostInput.Click("SELECTED_TOUCH");
        Assert.Equal(CONTROLTYPE.TOUCH, SingltonBase<DHGlobal>.Instance.g_SelectedControler);
        HostInput.Click("SELECTED_JOYSTIC");
        Assert.Equal(CONTROLTYPE.JOYSTIC, SingltonBase<DHGlobal>.Instance.g_SelectedControler);
    }

    [Fact]
    public void WorldMapSavesTheGemsWhenTheGameIsPutAwayOrQuit()
    {
        LoadWorldMap(1);
        TPlayerPrefs.SetEncryptGem(77);
        // The quit is sent after the gems are set to 77, so the quit handler has 77 to store.
        Engine.SendApplicationQuit();
        // Clearing the private static table by reflection removes the in-memory entry, so 77 can
        // come back only from what the quit stored.
        typeof(TPlayerPrefs).GetField("m_PlayerPreference", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .SetValue(null, new System.Collections.Generic.Dictionary<string, string>());
        Assert.Equal(77, TPlayerPrefs.GetEncryptGem());
    }

    void LoadWorldMap(int keys)
    {
        Warrior();
        // The key count is written before the map loads, so the map starts with that many entry
        // keys.
        TPlayerPrefs.SetInt("enterkey", keys);
        // TPlayerPrefs keeps its keys in a static table across tests: start from the normal tier
        foreach (string key in new[] { "hardmode", "heromode", "hellmode", "open_hmode" })
            TPlayerPrefs.SetBool(key, false);
        Load("DHWorldMap");
        // Two frames let the map start before buttons are clicked.
        Engine.RunFrames(2);
    }

    [Fact]
    public void OpenStageSpendsAnEntryKeyAndLoadsIt()
    {
        LoadWorldMap(3);
        HostInput.Click("OnSelectStage", "1_1");
        // Opening stage 1_1 spends one of the three keys: 3 − 1 = 2.
        Assert.Equal(2, TPlayerPrefs.GetInt("enterkey", 0));
        Assert.Equal(1, TPlayerPrefs.GetInt("cur_chap_normal", 0));
        Assert.Equal(1, TPlayerPrefs.GetInt("cur_stag_normal", 0));
        Assert.Equal("chap_normal_1_2", SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName);
        Assert.Equal("DHChapter1_1", DHGlobal.m_LoadingSceneName);
        // Five frames are enough for the loader scene to take over.
        Assert.True(RunUntil(() => Scene() == "DHLoaderScene", 5));
    }

    [Fact]
    public void LockedStageOrNoEntryKeyIsRefused()
    {
        LoadWorldMap(1);
        // Stage 1_2 is locked, so the click spends no key and the count stays at 1.
        HostInput.Click("OnSelectStage", "1_2");
        Assert.Equal(1, TPlayerPrefs.GetInt("enterkey", 0));

        // With zero keys, even the open stage 1_1 is refused; the need-key popup shows and the
        // scene stays DHWorldMap.
        TPlayerPrefs.SetInt("enterkey", 0);
        HostInput.Click("OnSelectStage", "1_1");
        Engine.RunFrames(2);
        Assert.True(Object.FindObjectOfType<DHWorldMapManager>().m_objNeedKeyPopup.activeSelf);
        Assert.Equal("DHWorldMap", Scene());
    }

    [Fact]
    public void HardModeOpensOnlyAfterTheNormalTierIsCleared()
    {
        LoadWorldMap(1);
        HostInput.Click("OnSelectMode", "HARD");
        // Without open_hmode, the HARD button leaves hardmode unset.
        Assert.False(TPlayerPrefs.GetBool("hardmode", false));

        TPlayerPrefs.SetBool("open_hmode", true);
        HostInput.Click("OnSelectMode", "HARD");
        Assert.True(TPlayerPrefs.GetBool("hardmode", false));
        HostInput.Click("OnSelectStage", "1_1");
        // In hard mode, the same 1_1 button stores chapter 6 under cur_chap_normal, and the next
        // chapter name uses the chap_hard prefix.
        Assert.Equal(6, TPlayerPrefs.GetInt("cur_chap_normal", 0));
        Assert.Equal("chap_hard_1_2", SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName);
    }

    [Fact]
    public void ThePauseCommandStampsTheTimeAndTheResumeCatchesUpTheBossRaidWait()
    {
        LoadTown();
        TPlayerPrefs.SetInt("BossRaidLimitTime", 3600);
        // Program.Run reads host commands from the reader, and its output is discarded.
        Program.Run(new System.IO.StringReader("pause\nframes 10\n"), System.IO.TextWriter.Null);
        // The pause command must stamp a positive PauseTime.
        int paused = TPlayerPrefs.GetInt("PauseTime", 0);
        Assert.True(paused > 0);
        // an hour away: the device's clock moves on while the app is in the background
        TPlayerPrefs.SetInt("PauseTime", paused - 3600);
        Program.Run(new System.IO.StringReader("resume\nframes 10\n"), System.IO.TextWriter.Null);
        // A 3600-second wait minus the 3600 seconds moved back leaves 0 for the resume to write.
        Assert.Equal(0, TPlayerPrefs.GetInt("BossRaidLimitTime", -1));
    }

    [Fact]
    public void TheArchersShotInTownLoosesAnArrowThatFliesOffWithoutAnError()
    {
        // Unlike Warrior, these prefs are written before StartGame, so the boot selects the
        // archer.
        TPlayerPrefs.SetBool("g_bSetupArcher", true);
        TPlayerPrefs.SetInt("selectedPlayer", (int)PLAYER.FEMALE_ARCHER);
        TPlayerPrefs.SetBool("tutor_town", true);
        StartGame();
        Load("DHTown_");
        Engine.RunFrames(60);
        // Printed captures what is logged while the lambda runs, so the shot can be checked for
        // errors.
        string log = Printed(() =>
        {
            Assert.True(HostInput.Click("ATTACK_HOR_RIGHT"));
            Assert.True(RunUntil(() => Object.FindObjectOfType<DHFemaleArcherFire>() != null, 60));
        });
        // The shot and the arrow's spawn must log nothing containing "[error]".
        Assert.DoesNotContain("[error]", log);
        // nothing in town is hers to hit: the arrow flies its second and is gone
        Assert.True(RunUntil(() => Object.FindObjectOfType<DHFemaleArcherFire>() == null, 120));
    }
}
