using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The game's own server calls against the server stand-in, read back from the game's state and labels.</summary>
public class ServerTests : SocialTest
{
    [Fact]
    public void TitleScreenStoresTheServersEvent()
    {
        Server.EventIndex = 3;
        Server.EventStartMonth = "12";
        Server.EventOnePlusOne = 1;
        Load("DHTitleScene");
        Assert.True(RunUntil(() => TPlayerPrefs.GetInt("s3_ievent", 0) == 3, 100));
        Assert.Equal("12", TPlayerPrefs.GetString("s2m1"));
        Assert.True(TPlayerPrefs.GetBool("event_1_plus_1", false));
    }

    [Fact]
    public void LobbyNameCheckRefusesANameTheLoginReportTook()
    {
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        TPlayerPrefs.SetString("PlayerName", "Taken");
        DHGlobal.Instance.StartCoroutine(DHGlobal.Instance.OnLoginStoreDataToServer(0));
        Engine.RunFrames(5);
        TPlayerPrefs.SetString("PlayerName", string.Empty);

        Load("DHLobby");
        BWLobbyManager lobby = Find<BWLobbyManager>();
        Assert.False(EnterName(lobby, "Taken"));
        Assert.True(lobby.m_objLogInPopuP.activeSelf);
        Assert.True(EnterName(lobby, "Fresh"));
        Assert.Equal("Fresh", TPlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void RankSaveThenLoadListsPlayersInOrder()
    {
        SaveRank("Ahead", 35);
        SaveRank("Hero", 23);
        Load("DHRankScene");
        Assert.True(RunUntil(() => Find<DHRankmanager>().m_uiMyRank.text.Length > 0, 100));
        Assert.Equal("2", Find<DHRankmanager>().m_uiMyRank.text);
        Assert.Equal(new[] { "Ahead", "Hero" }, DHGlobal.Instance.PlayerLists.ConvertAll(p => p.strPlayerName).ToArray());
    }

    [Fact]
    public void CouponCheckRefusesAnUnknownCode()
    {
        DHCouponCheck coupon = Place(typeof(DHCouponCheck)).GetComponent<DHCouponCheck>();
        int mail = DHGlobal.Instance.g_MailBoxList.g_MailBoxElementList.Count;
        HostInput.Click("CouponNumber");
        HostInput.Type("ABCD1234");
        HostInput.Click("OnCouponNum");
        string refused = coupon.m_objManager.GetComponent<DHTownLoadText>().GetList(eTownTxt.THIS_NUMBER_DOES_NOT_EXIST);
        Assert.True(RunUntil(() => coupon.m_uiStateMsg.text == refused, 100));
        Assert.Equal(mail, DHGlobal.Instance.g_MailBoxList.g_MailBoxElementList.Count);
    }

    [Fact]
    public void TheServerKeepsWhatItWasToldFromOneStartToTheNext()
    {
        string state = Path.Combine(SaveFolder, "server", "state.json");
        Directory.CreateDirectory(Path.GetDirectoryName(state));
        File.WriteAllText(state, "{ \"coupons\": { \"GEMS0001\": { \"kind\": \"nor\", \"gems\": 30 } } }");
        try
        {
            // a hero is named and goes to town, then is reported to the server's black list as the game's cheat check does
            StartProgram(state);
            Assert.Equal("DHLobby", Boot());
            Assert.True(EnterName(Find<BWLobbyManager>(), "Hero7"));
            GoToTown();
            WWWForm report = new WWWForm();
            report.AddField("uuid", TPlayerPrefs.GetString("uuid", ""));
            report.AddField("name", "Hero7");
            report.AddField("lock_status", 1);
            WWW www = new WWW(DHGlobal.Instance.GetURL(eURLMode.REGISTER_SKCHEAT_BLACKLIST), report);
            Assert.True(RunUntil(() => www.isDone, 100));

            StartProgram(state);
            Assert.Equal("FraudScene", Boot());

            Application.PersistentDataPathOverride = Path.Combine(SaveFolder, "fresh");
            StartProgram(state);
            Assert.Equal("DHLobby", Boot());
            Assert.False(EnterName(Find<BWLobbyManager>(), "Hero7"));
            Assert.True(EnterName(Find<BWLobbyManager>(), "Hero8"));
            GoToTown();
            // the coupon the file holds mails its gems once
            DHCouponCheck coupon = Find<DHCouponCheck>();
            List<MailBox_Element> mail = DHGlobal.Instance.g_MailBoxList.g_MailBoxElementList;
            int before = mail.Count;
            for (int i = 0; i < 2; i++)
            {
                coupon.GetComponentInChildren<UIInput>(true).label.text = "GEMS0001";
                HostInput.Click("OnCouponNum");
                Engine.RunFrames(30);
            }
            Assert.Equal(before + 1, mail.Count);
            Assert.Equal(30, mail[mail.Count - 1].iVlaue);
            Assert.Equal(coupon.m_objManager.GetComponent<DHTownLoadText>().GetList(eTownTxt.THIS_NUMBER_USED_ALEADY), coupon.m_uiStateMsg.text);
        }
        finally { started?.Dispose(); }
    }

    GameServerStandIn started;

    /// <summary>What a start of the host does: a new engine and game statics, the saves read again, and a new server
    /// stand-in keeping its state in the given file.</summary>
    void StartProgram(string state)
    {
        Restart();
        if (started != null)
            started.Dispose();
        started = GameServerStandIn.Start(0, state);
        WWW.GameServerUrl = started.Url;
    }

    /// <summary>Boots from the first scene, tapping through the warning and the title: the lobby or the fraud page.</summary>
    string Boot()
    {
        Load(HostAssets.FirstScene);
        for (int i = 0; i < 30 && SceneManager.GetActiveScene().name != "DHLobby" && SceneManager.GetActiveScene().name != "FraudScene"; i++)
        {
            Engine.RunFrames(60);
            Engine.Tap(new Vector2(10, 10));
        }
        Engine.RunFrames(5);
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>Leaves the lobby for the town, the intro and the town's tutorial already seen.</summary>
    void GoToTown()
    {
        TPlayerPrefs.SetBool("tutor_Intro", true);
        TPlayerPrefs.SetBool("tutor_town", true);
        HostInput.Click("GotoVilleage");
        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "DHTown_", 600));
        Engine.RunFrames(60);
    }

    /// <summary>Types a name, confirms it, waits for the server's answer and presses OK; true if the name was taken on.</summary>
    bool EnterName(BWLobbyManager lobby, string name)
    {
        HostInput.Type(name);
        HostInput.Click("GetLogInNameOK");
        Assert.True(RunUntil(() => lobby.m_objLoginCheckPopup.activeSelf, 100));
        HostInput.Click("SuccessLogin");
        Engine.RunFrames(1);
        return TPlayerPrefs.GetString("PlayerName") == name;
    }
}
