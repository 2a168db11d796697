/*
 * Drives the game from its first scene through the warning, title and lobby with taps, button
 * clicks and queued keys, then checks the saved preferences, scenes and popups it leaves behind.
 * The constructor restarts the program after GameTest has made a fresh save folder and server, so
 * each test begins from an empty save. Tests that need a returning player seed preferences and
 * restart again. Static settings a test changes are put back in finally blocks because they
 * outlive the test. Requests the tests send themselves reach the same server the game talks to.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    /// <summary>
    /// Runs after GameTest's constructor, so the restart reloads preferences from the new, empty
    /// save folder and selects the warrior slot.
    /// </summary>
    public BootTests() { StartProgram(); }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Kept as its own step so a test can restart midway, as the skill-table and second-start tests
    /// do, and read back whatever the save file then holds.
    /// </summary>
    protected static void StartProgram() { Restart(); }

    /// <summary>Boots from the first scene, tapping through the warning and the title screen.</summary>
    protected void BootToLobby()
    {
        // The steps below accept both a new player, who sees the warning scene, and a returning
        // one, who reaches the title directly.
        Load(HostAssets.FirstScene);
        // from SDK 23 the permission is asked for first: the explanation's OK (the popup for a refusal stays closed)
        if (AndroidJNI.SdkIntSetting >= 23)
        {
            Assert.False(HostInput.Click("Ok_PopUpButton"));
            Assert.True(HostInput.Click("Ok_Button"));
        }
        // Budgets count frames, not seconds, and RunUntil returns the condition's final value, so
        // a scene that is never reached fails here rather than later.
        Assert.True(RunUntil(() => Scene == "WarnningScene" || Scene == "DHTitleScene", 300));
        if (Scene == "WarnningScene")
        {
            // The tap comes only after 40 frames, as in the test that walks through the warning on
            // its own.
            Engine.RunFrames(40);
            Engine.Tap(new Vector2(10, 10));
            Assert.True(RunUntil(() => Scene == "DHTitleScene", 600));
        }
        // The title likewise gets 60 frames before its tap, and the five frames after reaching the
        // lobby let it update before the caller's checks.
        Engine.RunFrames(60);
        Engine.Tap(new Vector2(10, 10));
        Assert.True(RunUntil(() => Scene == "DHLobby", 600));
        Engine.RunFrames(5);
    }

    /// <summary>A returning player boots to the title screen and taps it: the scene it ends on, the lobby or the fraud page.</summary>
    string BootPastTheTitle()
    {
        // Unlike BootToLobby, this requires the title with no warning in between, so the caller
        // must seed a returning player's preferences before restarting.
        Load(HostAssets.FirstScene);
        Assert.True(RunUntil(() => Scene == "DHTitleScene", 300));
        Engine.RunFrames(60);
        Engine.Tap(new Vector2(10, 10));
        // Either scene ends the wait, and the caller asserts which one it was.
        Assert.True(RunUntil(() => Scene == "FraudScene" || Scene == "DHLobby", 600));
        return Scene;
    }

    /// <summary>
    /// Looked up on each use, so it refers to the lobby object of whichever scene is loaded at that
    /// moment.
    /// </summary>
    static BWLobbyManager Lobby => Object.FindObjectOfType<BWLobbyManager>();

    /// <summary>Types a name into the lobby's name field and confirms it: the server's name check, then its OK.</summary>
    protected void EnterName(string name)
    {
        HostInput.Type(name);
        HostInput.Click("GetLogInNameOK");
        // The wait's result is ignored, so EnterName also runs through when the check popup does
        // not open within 300 frames, and callers assert the outcome themselves.
        RunUntil(() => Lobby.m_objLoginCheckPopup.activeSelf, 300);
        HostInput.Click("SuccessLogin");
        // One frame lets the confirmation take effect before the caller reads preferences.
        Engine.RunFrames(1);
    }

    [Fact]
    public void FirstSceneBootsThroughTheWarningToTheTitleScreen()
    {
        // Follows the same warning-then-title path as the first half of BootToLobby, for a new
        // player with no saved preferences.
        Load(HostAssets.FirstScene);
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "WarnningScene", 300));
        Engine.RunFrames(40);
        Engine.Tap(new Vector2(10, 10));
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTitleScene", 600));
    }

    [Fact]
    public void TitleScreenKeepsTheServersEventAndATapOpensTheLobbyThroughTheAdLoader()
    {
        // The server's event settings must be set before the boot for them to appear in the
        // preferences checked below.
        Server.EventIndex = 2;
        Server.EventOnePlusOne = 1;
        BootToLobby();
        Assert.Equal(2, TPlayerPrefs.GetInt("s3_ievent", 0));
        Assert.True(TPlayerPrefs.GetBool("event_1_plus_1", false));
        Assert.Equal("DHLobby", DHGlobal.m_LoadingSceneName);
        Assert.True(TPlayerPrefs.GetBool("Visitor", false));
        // the event's sale popup waits for the name; its buy goes to the billing (unpaid), its exit closes it
        Assert.False(HostInput.Click("OnBuyItem_Ads1"));
        EnterName("Hero7");
        Assert.True(RunUntil(() => Lobby.m_objSellGemEventPopup.activeSelf, 30));
        Assert.True(HostInput.Click("OnBuyItem_Ads1"));
        Assert.Equal("gem_2000_sale", DHGlobal.Instance.strProductId);
        // With TestPurchasePaid left false, the purchase is not paid, so the product id is
        // recorded but event2000 stays unset.
        Assert.False(TPlayerPrefs.GetBool("event2000", false));
        Assert.True(HostInput.Click("OnExitGame_ads"));
        Assert.False(Lobby.m_objSellGemEventPopup.activeSelf);
    }

    [Fact]
    public void APaidLobbySaleGrantsItsGemsAndEventFlag()
    {
        Server.EventIndex = 2;
        BootToLobby();
        EnterName("Hero7");
        Assert.True(RunUntil(() => Lobby.m_objSellGemEventPopup.activeSelf, 30));
        // The balance is read before the buy so that the check below measures the +1000 against
        // it: 0 before gives 1000 after.
        int gems = TPlayerPrefs.GetEncryptGem();
        // The flag is static, so it is cleared in finally; otherwise a failing assertion would
        // leave later tests making paid purchases.
        Prime31.GoogleIAB.TestPurchasePaid = true;
        try
        {
            Assert.True(HostInput.Click("OnBuyItem_Ads2"));
            // The grant comes some frames after the click, so the test waits for the flag for up
            // to the default 600 frames.
            Assert.True(RunUntil(() => TPlayerPrefs.GetBool("event1000", false)));
        }
        finally { Prime31.GoogleIAB.TestPurchasePaid = false; }
        Assert.Equal(gems + 1000, TPlayerPrefs.GetEncryptGem());
    }

    [Fact]
    public void AnOutdatedBuildStaysOnTheTitleScreenWithTheUpdateNotice()
    {
        // With Visitor preset, the test expects the title without a warning. BUNDLE_VERSION is
        // changed on the shared global instance after the first scene has made it, and it is
        // restored to 5 afterwards.
        TPlayerPrefs.SetBool("Visitor", true);
        StartGame();
        DHGlobal build = DHGlobal.Instance;
        build.BUNDLE_VERSION = 0;
        try
        {
            Assert.True(RunUntil(() => Scene == "DHTitleScene", 300));
            Engine.RunFrames(60);
            Engine.Tap(new Vector2(10, 10));
            // After 200 frames the scene must still be the title, with the update notice open.
            Engine.RunFrames(200);
            Assert.Equal("DHTitleScene", Scene);
            Assert.True(Object.FindObjectOfType<DHTitleManager>().m_ObjTestPopUp.activeSelf);
            HostInput.Click("OnExitGame");
            // Exit on the notice asks the application to quit instead of moving on.
            Assert.True(Application.QuitRequested);
        }
        finally { build.BUNDLE_VERSION = 5; }
    }

    [Fact]
    public void TheSkillTableCheckLocksOutATamperedTableAndLeavesAnHonestOneAlone()
    {
        BootToLobby();
        // A clean boot comes first: the unchanged table yields no cheat report and no blacklist
        // flag.
        Assert.Equal(0, Server.ReportCount("Skill_Cheat_Detect"));
        Assert.False(TPlayerPrefs.GetBool("black_list", false));

        // a table edited to make the first skill free
        string table = Resources.Load<TextAsset>("CSV/CSVSkillActiveTable").text;
        // Rows are split on newlines and cells on tabs, and index 4 of lines[1] is the cell
        // replaced. Joining with the same separators keeps every other character, including any
        // carriage returns.
        string[] lines = table.Split('\n');
        string[] cells = lines[1].Split('\t');
        cells[4] = "0";
        lines[1] = string.Join("\t", cells);
        // The pool is reached through the type and outlives this test, so the edited text is
        // registered before the restart and the original is put back in finally.
        DHGlobal.s_ScriptCSVPool.SkillActiveTable.register(string.Join("\n", lines));
        try
        {
            // The restart makes the boot run on the edited table, and the name and uuid make the
            // player a returning one, as BootPastTheTitle needs.
            StartProgram();
            TPlayerPrefs.SetString("PlayerName", "Cheater");
            TPlayerPrefs.SetString("uuid", DHGlobal.GetUniqueID());
            Assert.Equal("FraudScene", BootPastTheTitle());
            // Exactly one report is expected, because the boot with the unchanged table sent none.
            Assert.Equal(1, Server.ReportCount("Skill_Cheat_Detect"));
            Assert.True(TPlayerPrefs.GetBool("black_list", false));
        }
        finally
        {
            DHGlobal.s_ScriptCSVPool.SkillActiveTable.register(table);
        }
    }

    [Fact]
    public void PlayerReportedToTheServerIsSentToTheFraudPage()
    {
        TPlayerPrefs.SetBool("Visitor", true);
        TPlayerPrefs.SetString("PlayerName", "Reported");
        // The report uses the uuid that DHGlobal.GetUniqueID gives, which is the one the boot then
        // compares against.
        string uuid = DHGlobal.GetUniqueID();
        WWWForm report = new WWWForm();
        report.AddField("uuid", uuid);
        report.AddField("name", "Reported");
        report.AddField("mem_id", 0);
        report.AddField("lock_status", 1);
        // The request starts at construction, and RunUntil drives frames until it completes; only
        // completion is checked, not its error.
        WWW www = new WWW(DHGlobal.Instance.GetURL(eURLMode.REGISTER_SKCHEAT_BLACKLIST), report);
        Assert.True(RunUntil(() => www.isDone, 300));

        Assert.Equal("FraudScene", BootPastTheTitle());
        Assert.True(TPlayerPrefs.GetBool("black_list", false));

        // the page shows its notice and reports the visit: a second report of the same player is his second
        Engine.RunFrames(30);
        Assert.True(Object.FindObjectOfType<DHFraudPage>().m_objFraudManager.activeSelf);
        Assert.True(HostInput.Click("OnExitGame"));
        WWWForm visit = new WWWForm();
        visit.AddField("name", "Reported");
        // mem_id and uuid are read back from the preferences the boot saved, with 0 and the empty
        // string as defaults when absent.
        visit.AddField("member_id", TPlayerPrefs.GetInt("mem_id", 0));
        visit.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
        www = new WWW(DHGlobal.Instance.GetURL(eURLMode.ADD_BLACKLIST_COUNT), visit);
        Assert.True(RunUntil(() => www.isDone, 300));
        Assert.Equal("2", www.text);
    }

    [Fact]
    public void TheBackKeyOpensAndClosesTheTitlesQuitPopup()
    {
        // This test needs the warning scene, so it relies on the empty save from the constructor.
        Load(HostAssets.FirstScene);
        Assert.True(RunUntil(() => Scene == "WarnningScene", 300));
        Engine.RunFrames(40);
        Engine.Tap(new Vector2(10, 10));
        Assert.True(RunUntil(() => Scene == "DHTitleScene", 600));
        Engine.RunFrames(60);
        DHTitleManager title = Object.FindObjectOfType<DHTitleManager>();
        // Before any Escape the cancel button cannot be pressed, which shows the popup starts
        // closed.
        Assert.False(HostInput.Click("OnCancelExit"));
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(30);
        Assert.True(title.m_QuitPopup.activeSelf);
        // The open popup comes with timeScale 0, and closing it brings back 1.
        Assert.Equal(0f, Time.timeScale);
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.False(title.m_QuitPopup.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // its cancel button
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(30);
        Assert.True(HostInput.Click("OnCancelExit"));
        Assert.False(title.m_QuitPopup.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AKoreanDeviceAtSdk23AsksForItsPermissionAndNamesTheHeroInHangul()
    {
        // Both are static device settings read during boot, so they are set before BootToLobby and
        // reset in finally to English and 0, the values other tests assume. SDK 23 also sends
        // BootToLobby through its permission branch.
        Application.SystemLanguageSetting = SystemLanguage.Korean;
        AndroidJNI.SdkIntSetting = 23;
        try
        {
            BootToLobby();
            Assert.True(TPlayerPrefs.GetBool("ios23", false));
            Assert.Equal((int)eLangugage.HANGLE, TPlayerPrefs.GetInt("language", -1));
            Assert.Equal("KOR", TPlayerPrefs.GetString("countrycode", ""));
            // A name of five Hangul characters passes the lobby's checks and is saved unchanged.
            EnterName("용감한전사");
            Assert.Equal("용감한전사", TPlayerPrefs.GetString("PlayerName", ""));
        }
        finally
        {
            Application.SystemLanguageSetting = SystemLanguage.English;
            AndroidJNI.SdkIntSetting = 0;
        }
    }

    [Fact]
    public void NewHeroIsNamedAndTheFirstPlayGoesToTheIntro()
    {
        BootToLobby();
        // A new player is asked for a name as soon as the lobby shows.
        Assert.True(Lobby.m_objLogInPopuP.activeSelf);
        EnterName("Hero7");
        Assert.Equal("Hero7", TPlayerPrefs.GetString("PlayerName", ""));
        Assert.Equal("Hero7", Lobby.m_uilbSelectedCharacter1.text);
        // UserId only has to be non-empty; its value is not checked.
        Assert.False(string.IsNullOrEmpty(TPlayerPrefs.GetString("UserId", "")));
        HostInput.Click("GotoVilleage");
        Assert.True(RunUntil(() => Scene == "DHIntroScene", 600));
        Assert.Equal("DHLobby", DHGlobal.m_PrevLoadingSceneName);
    }

    [Fact]
    public void AnArcherIsNamedInHerOwnSlotAndGoesStraightToTown()
    {
        BootToLobby();
        // Selecting the archer changes both the static index and the saved selectedPlayer
        // preference.
        HostInput.Click("select_archer");
        Assert.Equal(PLAYER.FEMALE_ARCHER, DHGlobal.g_CurrentPlayerIndex);
        Assert.Equal((int)PLAYER.FEMALE_ARCHER, TPlayerPrefs.GetInt("selectedPlayer", -1));
        Assert.True(Lobby.m_objLogInPopuP.activeSelf);
        EnterName("Archer1");
        // This hero's name is kept under curPlayername_ followed by the PLAYER value, and
        // PlayerName stays empty.
        Assert.Equal("Archer1", TPlayerPrefs.GetString("curPlayername_" + (int)PLAYER.FEMALE_ARCHER, ""));
        Assert.Equal("", TPlayerPrefs.GetString("PlayerName", ""));
        HostInput.Click("GotoVilleage");
        // Unlike the warrior's first play, the archer's target is the town, set before the scene
        // changes.
        Assert.Equal("DHTown_", DHGlobal.m_LoadingSceneName);
        Assert.True(RunUntil(() => Scene == "DHTown_", 600));
    }

    [Fact]
    public void NamesOfTheWrongLengthOrNotInPlainLettersAreRefused()
    {
        BootToLobby();
        // Each name is passed as the assertion message, so a failure shows which of the three was
        // accepted: two letters, 21 letters, or an accented letter.
        foreach (string name in new[] { "ab", "abcdefghijklmnopqrstu", "Héros" })
        {
            HostInput.Type(name);
            HostInput.Click("GetLogInNameOK");
            Engine.RunFrames(30);
            Assert.True(Lobby.m_objWrongCharacterPopup.activeSelf, name);
            Assert.False(Lobby.m_objLoginCheckPopup.activeSelf, name);
            // The popup's OK is clicked so the next name starts with no popup open.
            HostInput.Click("WrongCharecterOK");
        }
        // None of the refused names was saved.
        Assert.Equal("", TPlayerPrefs.GetString("PlayerName", ""));
        // the name popup closed by the back key, which unlocks the play button
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.True(HostInput.Click("GotoVilleage"));
        Engine.RunFrames(30);
        // Thirty frames after play the scene is still the lobby, because play without a name does
        // not leave it.
        Assert.Equal("DHLobby", Scene);
        // the name popup it reopens locks the slot until its exit closes it; the slot opens it again
        Assert.False(HostInput.Click("OnTouchSlot1"));
        Assert.True(HostInput.Click("OnExitInputLogIn"));
        Assert.False(HostInput.Click("OnExitInputLogIn"));
        Assert.True(HostInput.Click("OnTouchSlot1"));
        Assert.True(Lobby.m_objLogInPopuP.activeSelf);
    }

    [Fact]
    public void TheLobbysSettingsShowTheNotReadyPopupWhoseCancelUnlocksThePlayButton()
    {
        BootToLobby();
        EnterName("Hero7");
        // Before the settings button is pressed the popup is closed, so its exit cannot be
        // clicked.
        Assert.False(HostInput.Click("OnExitPopUp"));
        HostInput.Click("BTN_GameOption");
        Assert.True(Lobby.m_NotReadyPopUp.activeSelf);
        // While the popup is open, play changes nothing: the loading scene name still holds the
        // DHLobby set during the boot.
        HostInput.Click("GotoVilleage");
        Assert.Equal("DHLobby", DHGlobal.m_LoadingSceneName);
        Assert.True(HostInput.Click("OnExitPopUp"));
        Assert.False(Lobby.m_NotReadyPopUp.activeSelf);
        HostInput.Click("GotoVilleage");
        // After the popup's exit, the same button sets the intro as the next scene.
        Assert.Equal("DHIntroScene", DHGlobal.m_LoadingSceneName);
    }

    [Fact]
    public void ANameAnotherPlayerHasIsRefusedByTheServer()
    {
        // The name is registered on the server under another uuid before the game starts, so the
        // game's check finds it held by someone else.
        WWWForm login = new WWWForm();
        login.AddField("name", "Taken");
        login.AddField("uuid", "someone-else");
        WWW www = new WWW(DHGlobal.Instance.GetURL(eURLMode.LOBBY_MODE), login);
        Assert.True(RunUntil(() => www.isDone, 300));
        BootToLobby();
        EnterName("Taken");
        // The refused name is not saved, and the name popup stays open for another try.
        Assert.Equal("", TPlayerPrefs.GetString("PlayerName", ""));
        Assert.True(Lobby.m_objLogInPopuP.activeSelf);
    }

    [Fact]
    public void TheFirstVisitToTownReportsTheLoginSoTheNameIsTaken()
    {
        BootToLobby();
        EnterName("Hero7");
        HostInput.Click("GotoVilleage");
        Assert.True(RunUntil(() => Scene == "DHIntroScene", 600));
        // The intro is tapped in steps of 30 frames, at most 40 taps or 1200 frames, stopping once
        // the scene changes; the town wait below asserts the arrival.
        for (int i = 0; i < 40 && Scene == "DHIntroScene"; i++)
        {
            Engine.Tap(new Vector2(10, 10));
            Engine.RunFrames(30);
        }
        Assert.True(RunUntil(() => Scene == "DHTown_", 600));
        // Sixty frames let the town send its login report before the server is asked.
        Engine.RunFrames(60);
        WWWForm check = new WWWForm();
        check.AddField("name", "Hero7");
        WWW www = new WWW(DHGlobal.Instance.GetURL(eURLMode.LOBBY_ID_CHECK), check);
        Assert.True(RunUntil(() => www.isDone, 300));
        // The test reads 1 as the server holding the name.
        Assert.Equal("1", www.text);
    }

    [Fact]
    public void APlayerPastTheTownTutorialGetsAMemberIdFromTheServer()
    {
        BootToLobby();
        EnterName("Hero7");
        // With both tutorial flags set, play is expected to go straight to the town.
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        HostInput.Click("GotoVilleage");
        Assert.True(RunUntil(() => Scene == "DHTown_", 600));
        // The member id arrives some frames after the town loads, and 0 is the default meaning no
        // id has been stored.
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("mem_id", 0) > 0, 120));
        // The town's label shows the same id: a mem_id of 7 reads member_id:7.
        Assert.Equal("member_id:" + TPlayerPrefs.GetInt("mem_id", 0), Object.FindObjectOfType<DHMemberIDCheck>().m_uiMemId.text);
    }

    [Fact]
    public void DeletingTheSlotClearsTheHero()
    {
        BootToLobby();
        EnterName("Hero7");
        HostInput.Click("BTN_DeleteSlot");
        // The first delete is cancelled. Cancel works once, a second cancel finds nothing open,
        // and the name is kept.
        Assert.True(HostInput.Click("NoDelete_Cancel"));
        Assert.False(HostInput.Click("NoDelete_Cancel"));
        Assert.Equal("Hero7", TPlayerPrefs.GetString("PlayerName", ""));
        HostInput.Click("BTN_DeleteSlot");
        Assert.True(Lobby.m_objDeleteSlotPopup.activeSelf);
        HostInput.Click("DeleteCheckedSlot");
        // Two frames let the slot refresh before its label and delete button are checked.
        Engine.RunFrames(2);
        Assert.Equal("", TPlayerPrefs.GetString("PlayerName", ""));
        Assert.Equal("Empty", Lobby.m_uilbSelectedCharacter1.text);
        Assert.False(Lobby.m_objDeleteButton.activeSelf);
    }

    [Fact]
    public void ASecondStartReadsTheHeroTheFirstSaved()
    {
        BootToLobby();
        EnterName("Hero7");
        // The gem value is set before play, so the save found on disk below carries it, and 1234
        // must come back after the restart.
        TPlayerPrefs.SetEncryptGem(1234);
        HostInput.Click("GotoVilleage");
        Assert.True(RunUntil(() => Scene == "DHIntroScene", 600));
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(SaveFolder, "binary_bw.dat")));

        // Restart reloads the preference table from binary_bw.dat in SaveFolder, which the first
        // run wrote.
        Engine.Reset();
        HostAssets.Register();
        StartProgram();
        Assert.Equal("Hero7", TPlayerPrefs.GetString("PlayerName", ""));
        Load(HostAssets.FirstScene);
        // A returning player goes from the logo to the title with no warning.
        Assert.True(RunUntil(() => Scene != "DHLogo", 300));
        Assert.Equal("DHTitleScene", Scene);
        // BootToLobby loads the first scene again, finds the title and skips its warning branch.
        BootToLobby();
        Assert.Equal("Hero7", Lobby.m_uilbSelectedCharacter1.text);
        Assert.False(Lobby.m_objLogInPopuP.activeSelf);
        Assert.Equal(1234, TPlayerPrefs.GetEncryptGem());
    }

    [Fact]
    public void ASaveFileCutShortStillLetsTheGameStart()
    {
        TPlayerPrefs.SetString("PlayerName", "Hero7");
        // Save writes binary_bw.dat into SaveFolder, which the test then cuts short.
        TPlayerPrefs.Save();
        // the device died while the save was written: only its first half is on disk
        string path = System.IO.Path.Combine(SaveFolder, "binary_bw.dat");
        byte[] save = System.IO.File.ReadAllBytes(path);
        // The range keeps the bytes from 0 up to half the length: a 101-byte file becomes its
        // first 50 bytes.
        System.IO.File.WriteAllBytes(path, save[..(save.Length / 2)]);
        StartProgram();
        BootToLobby();
        // The game still boots as a new player, through the warning, and the name is not read from
        // the cut file.
        Assert.Equal("", TPlayerPrefs.GetString("PlayerName", ""));
    }

    [Fact]
    public void GooglePlaySignInFailsAndTheLobbyStaysOnTheGuestPath()
    {
        BootToLobby();
        // No Play Games account is set here, so after 30 more frames sign-in has ended
        // unauthenticated and is no longer running.
        Engine.RunFrames(30);
        Assert.False(DHGlobal.Instance.Authenticated);
        Assert.False(DHGlobal.Instance.Authenticating);
        // the cloud save's slot shows only to a signed-in player, and no code of this source opens the guest/Google choice
        Assert.False(HostInput.Click("LoadData"));
        Assert.False(HostInput.Click("OnGuestLogin"));
        // -1 is the default, so UseLogin was never written.
        Assert.Equal(-1, TPlayerPrefs.GetInt("UseLogin", -1));
        Assert.False(Lobby.m_objloadSlot.activeSelf);
        Assert.True(Lobby.m_objLogInPopuP.activeSelf);
        Assert.Equal("", TPlayerPrefs.GetString("Myid", ""));
    }

    [Fact]
    public void ChoosingACountryKeepsItsCodeAndName()
    {
        BootToLobby();
        // With nothing saved, the lobby has USA and English.
        Assert.Equal("USA", TPlayerPrefs.GetString("countrycode", ""));
        Assert.Equal((int)eLangugage.ENGLISH, TPlayerPrefs.GetInt("language", -1));
        // The arrows cannot be pressed until SelectCountryBtn opens the list, and the 120 frames
        // that follow let it open.
        Assert.False(HostInput.Click("OnNation_Right"));
        HostInput.Click("SelectCountryBtn");
        Engine.RunFrames(120);
        HostInput.Click("OnNation_Right");
        // The counter starts with the page number: one step right shows 2 and one step left
        // returns to 1.
        Assert.StartsWith("(2/", Lobby.m_iuCounttext.text);
        HostInput.Click("OnNation_Left");
        Assert.StartsWith("(1/", Lobby.m_iuCounttext.text);
        HostInput.Click("KOR");
        HostInput.Click("OnExit_NationPP");
        Assert.Equal("KOR", TPlayerPrefs.GetString("countrycode", ""));
        // The saved name is the one DHCountry gives for KOR and differs from USA's, so the name
        // changed along with the code.
        Assert.Equal(DHCountry.GetCountryName("KOR"), TPlayerPrefs.GetString("countryName", ""));
        Assert.NotEqual(DHCountry.GetCountryName("USA"), TPlayerPrefs.GetString("countryName", ""));
        Assert.False(Lobby.m_objNationCodeList.activeSelf);
    }
}
