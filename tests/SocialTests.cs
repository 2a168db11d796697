/*
 * Shared helpers for the social and server tests, followed by the social tests themselves. Place
 * builds a panel from listed component types through the prefab table, and SaveRank uploads a
 * warrior's progress with the game's own rank-save coroutine. The tests drive the game through
 * HostInput clicks and Engine frames and read results back from prefs, globals and UI labels. They
 * cover world ranks, the cached rank fallback, defence paging, the boss raid exit, the refund
 * gate, Google Play signed out, options, pause, share, quit, the offline notice and empty Google
 * Play ranks.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Helpers of the social and server tests.</summary>
public abstract class SocialTest : GameTest
{
    /// <summary>Builds a panel that no scene of this source names, as a scene holds it (placeholders, companions).</summary>
    protected static GameObject Place(params Type[] components)
    {
        // The prefab table is keyed by "Panel/" plus the first type's name, so a second Place with
        // the same first type replaces the entry. An empty array fails on the first element.
        AssetTable.Prefabs["Panel/" + components[0].Name] = components;
        GameObject panel = (GameObject)Object.Instantiate(Resources.Load("Panel/" + components[0].Name, typeof(GameObject)));
        // One frame lets the new panel's components run before the caller reads their fields.
        Engine.RunFrames(1);
        return panel;
    }

    /// <summary>The warrior's progress, uploaded by the game's own rank save (SAVE_RANK_DATA).</summary>
    protected static void SaveRank(string name, int chapter)
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        DHGlobal.Instance.LoadCSVData();
        Engine.RunFrames(1);
        TPlayerPrefs.SetString("PlayerName", name);
        // Level 7 is what the rank row later shows as "Lv.7".
        ObscuredPrefs.SetInt("p_lv_0", 7);
        // The chapter reached orders the list. With Ahead at 35 and Hero at 23, Hero ranks "2";
        // with Hero at 23 over five rivals at 3, he ranks "1".
        TPlayerPrefs.SetInt("Reachchpter", chapter);
        // Helmet index 2 is what the visit view shows, through ItemHelmet[2].
        TPlayerPrefs.SetInt("W_HM_Index", 2);
        DHGlobal.Instance.StartCoroutine(DHGlobal.Instance.IESaveDataToServer());
        // Callers expect the upload to be finished after these five frames, before they load a
        // rank scene.
        Engine.RunFrames(5);
    }

    /// <summary>
    /// Returns null when no such object exists. That is why tests wait with RunUntil before reading
    /// it.
    /// </summary>
    protected static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
}

public class SocialTests : SocialTest
{
    [Fact]
    public void WorldRankListsASavedPlayerAndVisitsHim()
    {
        // Hero's chapter 23 beats the rivals' 3, so he is the first row and holds rank 1.
        StartGame();
        foreach (string rival in new[] { "R1", "R2", "R3", "R4", "R5" })
            SaveRank(rival, 3);
        SaveRank("Hero", 23);
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        Load("DHTown_");
        HostInput.Click("GotoHeroRank");
        Assert.True(RunUntil(() => Find<DHWorldRankElement>() != null, 400));
        Assert.Equal("Hero", Find<DHWorldRankElement>().m_uiName.text);
        Assert.Equal("Lv.7", Find<DHWorldRankElement>().m_uiLv.text);
        Assert.Equal("1", Find<DHRankmanager>().m_uiMyRank.text);
        // six players: two pages of five
        Assert.True(HostInput.Click("OnRightArrow"));
        Assert.Equal("(2/2)", Find<DHRankmanager>().m_iuCounttext.text);

        // Parameter "0" visits the first row, which is Hero.
        HostInput.Click("OnVisit", "0");
        Engine.RunFrames(1);
        DHVisitFriendManager visit = Find<DHVisitFriendManager>();
        Assert.Equal("Hero", visit.m_uiName.text);
        Assert.Equal(DHGlobal.s_ScriptCSVPool.ItemHelmet[2].strUIName, visit.m_sprHelmet.spriteName);
        // The exit click fails here because no popup is open until a slot is tapped.
        Assert.False(HostInput.Click("OnExitPopup"));
        HostInput.Click("OnSlot_Helmet");
        Assert.True(Find<DHRankmanager>().m_objPopUp.activeSelf);
        Assert.True(HostInput.Click("OnExitPopup"));
        Assert.False(Find<DHRankmanager>().m_objPopUp.activeSelf);

        HostInput.Click("OnExitFriendView");
        HostInput.Click("onExitRankView");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTown_", 200));
    }

    [Fact]
    public void WorldRankFallsBackToTheCachedListWhenTheServerIsUnreachable()
    {
        SaveRank("Hero", 23);
        Load("DHRankScene");
        Assert.True(RunUntil(() => Find<DHWorldRankElement>() != null, 200));

        // Nothing answers on port 1 of the loopback address, so the second load must show the list
        // cached from the first.
        WWW.GameServerUrl = "http://127.0.0.1:1";
        Load("DHRankScene");
        Assert.True(RunUntil(() => Find<DHWorldRankElement>() != null, 200));
        Assert.Equal("Hero", DHGlobal.Instance.PlayerLists[0].strPlayerName);
        Assert.Equal("Slot_ClassA", Find<DHRankmanager>().m_uiPoint.spriteName);
    }

    [Fact]
    public void DefenceListPagesAndTheBossRaidLobbyIsLeftForTown()
    {
        Load("DefStageListScene");
        HostInput.Click("OnRightArrow");
        // The right arrow moves from page 1 to page 2 of 3.
        Assert.Equal("(2/3)", Find<GDStageManager>().m_iuGearCount.text);

        DHGlobal.Instance.LoadCSVData();
        Load("DHBossRaidLobby");
        // Click returns false when no active button of that name takes the click. The exit confirm
        // shows only after the queued Escape.
        Assert.False(HostInput.Click("OnCancelExit"));
        Input.QueueKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.True(HostInput.Click("OnCancelExit"));
        Assert.False(HostInput.Click("OnExitGame"));
        HostInput.Click("OnGotoTown");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTown_", 300));
    }

    [Fact]
    public void RefundPanelOpensOnlyToAMemberOnTheOperatorsList()
    {
        using GameServer.GameServerStandIn server = ServerWith("{ \"refundList\": [7] }");
        TPlayerPrefs.SetEncryptGem(250);
        DHMasterCheck master = null;
        // Only member 7 is on the refund list, so 8 is expected to be refused. Running 7 last
        // leaves master holding the member-7 town.
        foreach (int member in new[] { 8, 7 })
        {
            TPlayerPrefs.SetInt("mem_id", member);
            SceneManager.LoadScene("DHTown_");
            // One frame lets the scene load before Find; the 30 frames after that give the panel
            // time for its server check.
            Engine.RunFrames(1);
            master = Find<DHMasterCheck>();
            Engine.RunFrames(30);
            Assert.Equal(member == 7, HostInput.Click("OnGemUp"));
        }
        // the master key stays refused
        Assert.False(master.gameObject.activeSelf);
        HostInput.Click("OnGemUp");
        HostInput.Click("OnGemDown");
        // The panel shows 100 after one step up and one down. Confirming takes 100 of the 250
        // gems, leaving 150, and sends exactly one report.
        Assert.Equal("100", Find<DHRefundCheck>().m_uiCurrentGem.text);
        HostInput.Click("OnRefundOK");
        Assert.True(RunUntil(() => TPlayerPrefs.GetEncryptGem() == 150, 100));
        Assert.Equal(1, server.ReportCount("Refund_GemStoreTable"));
    }

    [Fact]
    public void GooglePlayButtonsTakeTheNotSignedInPath()
    {
        Load("DHLobby");
        // the achievements and the leaderboard are on the list a signed-in player opens
        Assert.False(HostInput.Click("OpenGooglLeaderBoard"));
        Assert.False(HostInput.Click("OpenGoogleAchieve"));
        HostInput.Click("OnGoogleLogin");
        Engine.RunFrames(1);
        // Without a sign-in, the login click leaves both auth flags false, UseLogin unset and
        // MyName empty, and shows the not-logged-in popup.
        Assert.False(DHGlobal.Instance.Authenticated);
        Assert.False(DHGlobal.Instance.Authenticating);
        Assert.NotEqual(1, TPlayerPrefs.GetInt("UseLogin", 0));
        Assert.Equal(string.Empty, TPlayerPrefs.GetString("MyName", string.Empty));
        Assert.True(Find<BWLobbyManager>().m_objGoogleNOTLogin.activeSelf);
    }

    [Fact]
    public void OptionPanelStoresSoundAndVibrationAndTheSoundManagerFollows()
    {
        TPlayerPrefs.SetBool("ON_SND_BGM", true);
        Load("DHLobby");
        // The music is the one looping AudioSource under the sound manager.
        AudioSource bgm = Array.Find(Find<DHUISoundManager>().GetComponentsInChildren<AudioSource>(), s => s.loop);
        Assert.True(bgm.isPlaying);
        DHLobbyMenuOption option = Place(typeof(DHLobbyMenuOption)).GetComponent<DHLobbyMenuOption>();
        Assert.True(option.m_BGSound.GetComponent<UIToggle>().value);

        // Each toggle is set first, and its click then runs the handler that saves the toggle's
        // value. Exiting closes the menu.
        option.m_BGSound.GetComponent<UIToggle>().value = false;
        HostInput.Click("OnSettinfBGSnd");
        option.m_Vibration.GetComponent<UIToggle>().value = true;
        HostInput.Click("ON_VIB_ON");
        HostInput.Click("BTN_ExitOption");

        Assert.False(TPlayerPrefs.GetBool("ON_SND_BGM", true));
        Assert.False(bgm.isPlaying);
        Assert.True(TPlayerPrefs.GetBool("ON_VIB_ON", false));
        Assert.False(option.m_OptionMenu.activeSelf);
    }

    [Fact]
    public void PauseMenuSwitchesMusicAndControlsAndResetsData()
    {
        DHGlobal.Instance.LoadCSVData();
        Load("DHTown_");
        // These are a fresh save's defaults: music on, controller 0 and zoom 0.5.
        Assert.True(TPlayerPrefs.GetBool("ON_SND_BGM", false));
        Assert.Equal(0, TPlayerPrefs.GetInt("SelectedControler", -1));
        Assert.Equal(0.5f, TPlayerPrefs.GetFloat("zcam", 0f));

        HostInput.Click("FX_BG_ON_OFF");
        HostInput.Click("SELECTED_TOUCH");
        Assert.False(TPlayerPrefs.GetBool("ON_SND_BGM", true));
        Assert.Equal(CONTROLTYPE.TOUCH, DHGlobal.Instance.g_SelectedControler);

        // The reset empties the slots and pets in play; the saved data stays (TPlayerPrefs.DeleteAll is left empty).
        Assert.NotEmpty(DHGlobal.Instance.PetStoreSlot);
        HostInput.Click("RESET_DATA");
        Assert.Empty(DHGlobal.Instance.PetStoreSlot);
        Assert.Empty(DHGlobal.Instance.g_Aquired_SlotList.SlotPartItem_WP);
        Assert.False(TPlayerPrefs.GetBool("ON_SND_BGM", true));
    }

    [Fact]
    public void ShareAndQuitFromTheLobby()
    {
        Load("DHLobby");
        BWLobbyManager lobby = Find<BWLobbyManager>();
        HostInput.Click("OnShareEvent");
        Engine.RunFrames(15);
        // Fifteen frames let the share photo appear.
        Assert.True(lobby.GetComponent<Share>().m_ShowSharePhoto.activeSelf);
        HostInput.Click("OnShare");
        HostInput.Click("OnShareExit");
        Assert.False(lobby.GetComponent<Share>().m_ShowSharePhoto.activeSelf);

        HostInput.Click("OnExitGame");
        Engine.RunFrames(1);
        Assert.True(lobby.m_NotReadyPopUp.activeSelf);
        HostInput.Click("OnExitLogIn");
        // Exiting shows the not-ready popup, and leaving from there ends in a quit request.
        Assert.True(RunUntil(() => Application.QuitRequested, 150));
    }

    [Fact]
    public void ConnectionNoticeShowsWhileOfflineAndClosesOnItsButton()
    {
        // The finally block restores LAN reachability so that later tests are not offline.
        Application.InternetReachabilitySetting = NetworkReachability.NotReachable;
        try
        {
            Load("PVP_LobbyScene");
            DHWifiManager wifi = Find<DHWifiManager>();
            Assert.True(wifi.m_objPopUpWifi.activeSelf);
            HostInput.Click("OnCheckInternet");
            Assert.False(wifi.m_objPopUpWifi.activeSelf);
        }
        finally { Application.InternetReachabilitySetting = NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    [Fact]
    public void ShareInAStageFreezesTheFightUntilThePictureIsShared()
    {
        DHGlobal.Instance.LoadCSVData();
        Load("DHChapter1_2");
        Engine.RunFrames(60);
        Share share = Find<DHUIManager>().GetComponent<Share>();
        HostInput.Click("OnShareEvent");
        Engine.RunFrames(15);
        Assert.True(share.m_ShowSharePhoto.activeSelf);
        // The share view freezes the fight (time scale 0) and keeps it frozen through sharing.
        // Only its exit restores a scale of 1, which the rising game time then confirms.
        Assert.Equal(0f, Time.timeScale);
        HostInput.Click("OnShare");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(HostInput.Click("OnShareExit"));
        Assert.False(share.m_ShowSharePhoto.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        float time = Time.time;
        Engine.RunFrames(5);
        Assert.True(Time.time > time);
    }

    [Fact]
    public void GooglePlayRankViewShowsAnEmptyListWhenTheScoresDoNotLoad()
    {
        DHGPGUIGrid view = Place(typeof(DHGPGUIGrid)).GetComponent<DHGPGUIGrid>();
        Assert.True(DHGlobal.Instance.g_LoadingRankDone);
        // With no scores loaded, the view reports loading done, RankMax 0, an empty first row and
        // a hidden loading bar.
        Assert.Equal(0, TPlayerPrefs.GetInt("RankMax", -1));
        Engine.RunFrames(5);
        DHElelementGPG row = Find<DHElelementGPG>();
        Assert.Equal("", row.m_uiName.text);
        Assert.False(view.m_LoadingBar.enabled);

        // Clearing the flag shows that the weekly button sets it again at once when no scores
        // arrive.
        DHGlobal.Instance.g_LoadingRankDone = false;
        HostInput.Click("OnWeekend");
        Assert.True(DHGlobal.Instance.g_LoadingRankDone);
    }
}
