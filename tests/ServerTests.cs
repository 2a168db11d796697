using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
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
        coupon.uiobjIInput.GetComponent<UIInput>().value = "ABCD1234";
        HostInput.Click("OnCouponNum");
        string refused = coupon.m_objManager.GetComponent<DHTownLoadText>().GetList(eTownTxt.THIS_NUMBER_DOES_NOT_EXIST);
        Assert.True(RunUntil(() => coupon.m_uiStateMsg.text == refused, 100));
        Assert.Equal(mail, DHGlobal.Instance.g_MailBoxList.g_MailBoxElementList.Count);
    }

    /// <summary>Types a name, confirms it, waits for the server's answer and presses OK; true if the name was taken on.</summary>
    bool EnterName(BWLobbyManager lobby, string name)
    {
        lobby.m_objlLoginName.GetComponent<UIInput>().value = name;
        HostInput.Click("GetLogInNameOK");
        Assert.True(RunUntil(() => lobby.m_objLoginCheckPopup.activeSelf, 100));
        HostInput.Click("SuccessLogin");
        Engine.RunFrames(1);
        return TPlayerPrefs.GetString("PlayerName") == name;
    }
}
